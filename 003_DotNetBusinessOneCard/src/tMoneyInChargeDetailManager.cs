/*
 * Saves and loads one table's records through the BaseManager base class. The constructors set the
 * table name, database helper and user. AddEntity and UpdateEntity each build one statement with
 * SQLBuilder, and both pass the entity's business columns through the private SetEntity, so
 * inserts and updates write the same column list. GetEntity fetches a DataTable by Id or Code and
 * hands it to the entity's constructor. The Identity and ReturnId flags on the manager decide how
 * AddEntity gets the primary key and what id string it returns. The GetUpdateLog overloads join
 * the base class's per-field log text for old and new values.
 */
using System.Data;
using DotNet.Utilities;
using System.Collections.Generic;
using System;
using System.Text;
using System.Reflection;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 充值金额详细 Manager
    /// </summary>
	public class tMoneyInChargeDetailManager : BaseManager, IBaseManager
    {
        /// <summary>
		/// 当前类对应的表名
		/// </summary>
		public tMoneyInChargeDetailManager()
		{
			// Every constructor except the table-name one chains here, so each starts from the
			// entity's own table name and the "Id" key.
			CurrentTableName = tMoneyInChargeDetailEntity.TableName; 
			PrimaryKey = "Id";
		}

        /// <summary>
		/// 类构造函数（指定表名）
		/// </summary>
        public tMoneyInChargeDetailManager(string tableName)
		{
			// Only the table name is assigned here; PrimaryKey, DbHelper and UserInfo are left as
			// the base class gives them.
			CurrentTableName = tableName;
		}

		/// <summary>
		/// 当前类对应的表名
		/// </summary>
		public tMoneyInChargeDetailManager(IDbHelper dbHelper)
            : this()
		{
			this.DbHelper = dbHelper;
		}

        /// <summary>
        /// 当前类对应的表名
        /// </summary>
        public tMoneyInChargeDetailManager(BaseUserInfo userInfo)
            : this()
        {
            // UserInfo may stay null; AddEntity and UpdateEntity then skip the user id and name
            // columns but still stamp the times.
            this.UserInfo = userInfo;
        }

		/// <summary>
		/// 当前类对应的表名
		/// </summary>
		public tMoneyInChargeDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
		{
            this.UserInfo = userInfo;
		}

		/// <summary>
		/// 当前类对应的表名
		/// </summary>
		public tMoneyInChargeDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
		{
			// This runs after the chained constructors, so it replaces the default table name; the
			// Oracle and DB2 sequence names in AddEntity are built from this value.
			CurrentTableName = tableName;
		}

        /// <summary>
        /// 当前类对应的表名
        /// </summary>
        public tMoneyInChargeDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

		#region 增加记录 Add(tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity)
		/// <summary>
        /// 增加记录 Add(tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity)
		/// </summary>
        public string Add(tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity)
        {
            return AddEntity(tMoneyInChargeDetailEntity);
        }

        /// <summary>
        /// 增加记录 Add(tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity)
        /// </summary>
        public string Add(tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity, bool identity, bool returnId)
        {
            // The flags are stored on the manager, so they also steer later calls through the
            // one-argument Add until they are set again.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tMoneyInChargeDetailEntity);
        }
		#endregion

		#region 更新记录 Update(tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity)
		/// <summary>
        /// 更新记录 Update(tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity)
		/// </summary>
        public int Update(tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity)
        {
            return UpdateEntity(tMoneyInChargeDetailEntity);
        }
		#endregion

		#region 获取表实体
		/// <summary>
        /// 获取表实体
		/// </summary>
        public tMoneyInChargeDetailEntity GetEntity(string id)
        {
            // int.Parse throws FormatException for non-numeric text and ArgumentNullException for
            // null, so only numeric ids reach the lookup.
            return this.GetEntity(int.Parse(id));
        }
		
		/// <summary>
        /// 获取表实体
		/// </summary>
        public tMoneyInChargeDetailEntity GetEntity(int id)
        {
            // Filters on the Id column and passes the resulting DataTable to the entity
            // constructor, which fills the entity.
            tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity = new tMoneyInChargeDetailEntity(GetDataTable(new KeyValuePair<string, object>(tMoneyInChargeDetailEntity.FieldId, id)));
			return tMoneyInChargeDetailEntity;
        }		
		
		/// <summary>
        /// 获取表实体
		/// </summary>
        public tMoneyInChargeDetailEntity GetEntityByCode(string code)
        {
            // Same as the Id lookup, but filters on the Code column instead of the key.
            tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity = new tMoneyInChargeDetailEntity(GetDataTable(new KeyValuePair<string, object>(tMoneyInChargeDetailEntity.FieldCode, code)));
			return tMoneyInChargeDetailEntity;
        }				 

		#endregion

        #region 增加记录 AddEntity(tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity)
        /// <summary>
        /// 增加记录
        /// </summary>
        public string AddEntity(tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity)
        {
            // Stays empty unless one of the branches below fills it, so non-Identity inserts
            // return "".
            string id = string.Empty;
            // A SortCode of null or 0 is replaced by a value from BaseClass.GetSequence for this
            // table; any other value, such as 5, is kept.
            if (tMoneyInChargeDetailEntity.SortCode == null || tMoneyInChargeDetailEntity.SortCode == 0)
            {
                tMoneyInChargeDetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // The builder gets the same Identity and ReturnId flags that pick the key branch
            // below.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tMoneyInChargeDetailEntity.FieldId);            
			// 如果不是自动增长（非标识列），直接写入主键
			if (!Identity)
			{			
				// Without Identity the caller must have filled Id; it is written exactly as given.
				sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldId, tMoneyInChargeDetailEntity.Id);
			}
			// 如果自定义主键（需要获取主键，主键是从自定义的序列里取出来的）
			else
			{
			    // 如果不返回ID（一般用 Oracle、DB2 的序列或者是 触发器 或者 全局唯一的序列，不需要关心 ID 的，自动生成有效）
			    if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
			    {
			        if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
			        {
			            // The sequence name comes from the upper-cased table name, so a table
			            // "t_demo" gives "SEQ_T_DEMO.NEXTVAL ". The database fills the key and it
			            // is not read back, so id stays "".
			            sqlBuilder.SetFormula(tMoneyInChargeDetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
			        }
			        if (DbHelper.CurrentDbType == CurrentDbType.DB2)
			        {
			            sqlBuilder.SetFormula(tMoneyInChargeDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
			        }
			    }
			    else
			    {
			        // This branch is reached with ReturnId on Oracle or DB2, or with Identity on
			        // any other database type; for those other types the test fails and no Id
			        // column is written here.
			        if (this.Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
			        {
			            // An Id set beforehand is used as is, and the returned id stays empty;
			            // only a null Id causes a sequence value to be fetched, stored and
			            // returned.
			            if (tMoneyInChargeDetailEntity.Id == null)
			            {
			                if (string.IsNullOrEmpty(id))
			                {
			                    BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
			                    id = baseSequenceManager.GetSequence(CurrentTableName);
			                }
			                // Int32.Parse throws if the sequence text is not a number or is beyond
			                // the int range.
			                tMoneyInChargeDetailEntity.Id = Int32.Parse(id);
			            }
			            sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldId, tMoneyInChargeDetailEntity.Id);
			        }
			    }
			}
			// Business columns are written after the key, through the same helper that
			// UpdateEntity uses.
			this.SetEntity(sqlBuilder, tMoneyInChargeDetailEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // The creation time is stamped whether or not a user is known; the modification
            // columns below follow the same pattern, so a new row starts with both sets filled.
            sqlBuilder.SetDBNow(tMoneyInChargeDetailEntity.FieldCreateOn);	
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldModifiedBy, this.UserInfo.RealName);
            }	
            sqlBuilder.SetDBNow(tMoneyInChargeDetailEntity.FieldModifiedOn);	

            // Only for SqlServer or Access with Identity does the value from EndInsert become the
            // result; a returned 42 becomes "42".
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            // Holds the fetched sequence value, the EndInsert value, or "" in every other case.
            return id;
        }
        #endregion

        #region 更新记录 UpdateEntity(tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity)
        /// <summary>
        /// 更新记录
        /// </summary>
        public int UpdateEntity(tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity)
        {
            // No Identity or ReturnId flags are passed, because an update never creates a key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // The creator columns are not part of this statement, so an update leaves them as they
            // were.
            this.SetEntity(sqlBuilder, tMoneyInChargeDetailEntity);		
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMoneyInChargeDetailEntity.FieldModifiedOn);
            // Matches the row by the entity's Id, so Id must be set; the method returns
            // EndUpdate's int result.
            sqlBuilder.SetWhere(tMoneyInChargeDetailEntity.FieldId, tMoneyInChargeDetailEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion  

        #region 设置实体
        /// <summary>
        /// 设置实体SetEntity(SQLBuilder sqlBuilder, tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity)
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tMoneyInChargeDetailEntity tMoneyInChargeDetailEntity)
        {		
			// This list is the only place business columns are mapped, for both insert and update;
			// a column missing here is never saved.
			sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldCode,tMoneyInChargeDetailEntity.Code);		
			sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldName,tMoneyInChargeDetailEntity.Name);		
			sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldMainID,tMoneyInChargeDetailEntity.MainID);		
			sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldMerchantID,tMoneyInChargeDetailEntity.MerchantID);		
			sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldFTRate,tMoneyInChargeDetailEntity.FTRate);
			sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldFTMoney,tMoneyInChargeDetailEntity.FTMoney);
			sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldEnabled,tMoneyInChargeDetailEntity.Enabled);		
			sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldDeletionStateCode,tMoneyInChargeDetailEntity.DeletionStateCode);		
			sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldSortCode,tMoneyInChargeDetailEntity.SortCode);
			sqlBuilder.SetValue(tMoneyInChargeDetailEntity.FieldDescription,tMoneyInChargeDetailEntity.Description);	
        }
        #endregion

        #region 删除记录 Delete(int id)
        /// <summary>
        /// 删除记录
        /// </summary>
        public int Delete(int id)
        {
            // Wraps the base Delete with a key-value filter on the Id column.
            return Delete(new KeyValuePair<string, object>(tMoneyInChargeDetailEntity.FieldId, id));
        }
        #endregion

        #region 修改日志 GetUpdateLog
        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="newEntity">修改后的实体</param>
        /// <returns></returns>
        public string GetUpdateLog(tMoneyInChargeDetailEntity newEntity)
        {
            // Takes the stored row by turning Id into a string and back through GetEntity(string),
            // which parses it with int.Parse.
            tMoneyInChargeDetailEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // If the two runtime types differ, as with a subclass instance, the loop is skipped
            // and the log is empty.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    // Every public property of the entity type is passed to BuildUpdateLog with
                    // its display name; BuildUpdateLog decides whether an unchanged property adds
                    // any text.
                    PropertyInfo[] properties = typeof(tMoneyInChargeDetailEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object oldObj = properties[i].GetValue(oldEntity, null);
                        object newObj = properties[i].GetValue(newEntity, null);
                        // 默认的日志格式
                        updateLog.Append(base.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldObj, newObj));
                    }
                }
            }
            // Empty when the entities are equal or their types differ.
            return updateLog.ToString();
        }

        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="id">修改实体的ID值</param>
        /// <param name="parameter">修改的参数</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tMoneyInChargeDetailEntity newEntity = new tMoneyInChargeDetailEntity();
            // Reads the stored value through the base GetProperty by id and key; the fresh entity
            // only supplies the display name.
            object oldObj = this.GetProperty(id, parameter.Key);
            object newObj = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldObj, newObj);
        }

        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="id">修改实体的ID值</param>
        /// <param name="parameters">修改的参数集</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tMoneyInChargeDetailEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (var parameter in parameters)
            {
                // The entity is loaded once before the loop. Each Key must be a public property
                // name; otherwise Type.GetProperty returns null and GetValue throws
                // NullReferenceException.
                object oldObj = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newObj = parameter.Value;
                updateLog.Append(base.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObj, newObj));
            }
            // Entries follow the order of the parameter list.
            return updateLog.ToString();
        }
        #endregion
    }
}
