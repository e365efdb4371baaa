/*
 * Maps tCZBackRecordEntity objects to rows of one table through BaseManager, building INSERT and
 * UPDATE statements with SQLBuilder and reading rows back by Id or Code. Add and Update hand off
 * to AddEntity and UpdateEntity. Both of those call SetEntity for the same 17 business columns,
 * then stamp creator and modifier fields from UserInfo and timestamps from the database clock. The
 * Identity and ReturnId flags live on the instance and decide how AddEntity fills the Id column
 * and what string it returns. The GetUpdateLog overloads pair stored values with new ones and
 * concatenate the text BuildUpdateLog produces for each pair.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using DotNet.Utilities;

    /// <summary>
    /// tCZBackRecord
	/// </summary>
	public class tCZBackRecordManager : BaseManager, IBaseManager
	{
        #region 构造函数
        /// <summary>
        /// 默认构造函数，构造tCZBackRecord管理器
        /// </summary>
        public tCZBackRecordManager()
            : base()
        {
            // The IDbHelper and BaseUserInfo constructors chain here, so they all bind to the
            // entity's own table name with "Id" as the key.
            this.CurrentTableName = tCZBackRecordEntity.TableName;
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数，构造tCZBackRecord管理器，并指向指定的数据库表
        /// </summary>
        /// <param name="tableName">数据库表名</param>
        public tCZBackRecordManager(string tableName)
        {
            // This constructor does not chain to the default one, so PrimaryKey is not assigned
            // here.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数，构造tCZBackRecord管理器
        /// </summary>
        /// <param name="dbHelper">数据帮助类</param>
        public tCZBackRecordManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数，构造tCZBackRecord管理器
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        public tCZBackRecordManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数，构造tCZBackRecord管理器
        /// </summary>
        /// <param name="dbHelper">数据帮助类</param>
        /// <param name="userInfo">当前用户</param>
        public tCZBackRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数，构造tCZBackRecord管理器，并设置当前用户
        /// </summary>
        /// <param name="dbHelper">数据帮助类</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tableName">数据库表名</param>
        public tCZBackRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Assigned after chaining, so this table name replaces the entity's table name set by
            // the default constructor.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数，构造tCZBackRecord管理器，并设置当前用户
        /// </summary>
        /// <param name="dbHelper">数据帮助类</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="dtOptionInfo">控件扩展属性表</param>
        public tCZBackRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="tCZBackRecordEntity">对象实体</param>
        /// <returns></returns>
        public string Add(tCZBackRecordEntity tCZBackRecordEntity)
        {
            // Uses whatever Identity and ReturnId values this instance currently holds.
            return this.AddEntity(tCZBackRecordEntity);
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="tCZBackRecordEntity">对象实体</param>
        /// <param name="identity">是否自增数据库对象实体</param>
        /// <param name="returnId">是否返回自增编号</param>
        /// <returns></returns>
        public string Add(tCZBackRecordEntity tCZBackRecordEntity, bool identity, bool returnId)
        {
            // Both flags stay on the manager, so later plain Add calls on the same instance keep
            // this behaviour.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tCZBackRecordEntity);
        }
        #endregion

        #region 更新
		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="tCZBackRecordEntity">对象实体</param>
		/// <returns></returns>
		public int Update(tCZBackRecordEntity tCZBackRecordEntity)
        {
            return this.UpdateEntity(tCZBackRecordEntity);
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">记录编号</param>
        public tCZBackRecordEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text before any query runs.
            return this.GetEntity(int.Parse(id));
        }

		/// <summary>
		/// 获取实体
		/// </summary>
        /// <param name="id">记录编号</param>
        public tCZBackRecordEntity GetEntity(int id)
        {
            // The row is selected by the Id column, and the entity is built from the returned
            // DataTable.
            tCZBackRecordEntity tCZBackRecordEntity = new tCZBackRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(tCZBackRecordEntity.FieldId, id)));
            return tCZBackRecordEntity;
        }

		/// <summary>
        /// 获取实体
		/// </summary>
        /// <param name="code">编码</param>
        public tCZBackRecordEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but it filters on the Code column instead of Id.
            tCZBackRecordEntity tCZBackRecordEntity = new tCZBackRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(tCZBackRecordEntity.FieldCode, code)));
            return tCZBackRecordEntity;
        }
        #endregion

        #region 添加实体对象
        /// <summary>
        /// 添加实体对象
        /// </summary>
        /// <param name="tCZBackRecordEntity">对象实体</param>
        public string AddEntity(tCZBackRecordEntity tCZBackRecordEntity)
        {
            // Stays empty unless an identity value is read back. For a manual Id or Oracle/DB2
            // without ReturnId, the caller gets an empty string.
            string result = string.Empty;

            // 没有指定排序码时，自动获取排序码
            if (tCZBackRecordEntity.SortCode == null || tCZBackRecordEntity.SortCode == 0)
            {
                // A SortCode of 0 counts as unset, so an explicit 0 is replaced by the next value
                // for this table.
                tCZBackRecordEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // 增加记录
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tCZBackRecordEntity.FieldId);
            // With Identity off, the caller's Id is written as given, and nothing generates one.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(tCZBackRecordEntity.FieldId, tCZBackRecordEntity.Id);
            }
            else
            {
                // Without ReturnId, Oracle and DB2 let the database draw the key inline from a
                // sequence named after the upper-cased table. For a table "abc", Oracle gets
                // "SEQ_ABC.NEXTVAL" and DB2 gets "NEXT VALUE FOR SEQ_ABC".
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tCZBackRecordEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tCZBackRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reaching here means Identity is on and either ReturnId is set or the
                    // database is not Oracle/DB2. Only Oracle/DB2 write an Id in this branch; the
                    // others leave it to the database.
                    if (this.Identity)
                    {
                        if ((this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                        {
                            // When no Id is supplied, the next sequence value is fetched first so
                            // the key is known before the insert. It stays in result and becomes
                            // the return value. A caller-supplied Id is used as is, and result
                            // stays empty.
                            if (tCZBackRecordEntity.Id == null)
                            {
                                if (string.IsNullOrEmpty(result))
                                {
                                    BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                    result = baseSequenceManager.GetSequence(this.CurrentTableName);
                                }
                                // int.Parse throws if the sequence value is not a whole number.
                                tCZBackRecordEntity.Id = int.Parse(result);
                            }
                            sqlBuilder.SetValue(tCZBackRecordEntity.FieldId, tCZBackRecordEntity.Id);
                        }
                    }
                }
            }
            // SetEntity is shared with UpdateEntity, so insert and update write the same business
            // columns.
            SetEntity(sqlBuilder, tCZBackRecordEntity);
            // Without UserInfo, creator id and name are left out and only the timestamps are set.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(BaseEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(BaseEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // SetDBNow takes the time from the database server, not from the application machine.
            sqlBuilder.SetDBNow(BaseEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(BaseEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(BaseEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(BaseEntity.FieldModifiedOn);
            // Only SqlServer and Access with Identity take the new key from EndInsert's result.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }
        #endregion

        #region 更新实体对象
        /// <summary>
        /// 更新实体对象
        /// </summary>
        /// <param name="tCZBackRecordEntity">对象实体</param>
        public int UpdateEntity(tCZBackRecordEntity tCZBackRecordEntity)
        {
            // 更新记录
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Only modifier fields are stamped here. The creator fields set at insert are not part
            // of the UPDATE.
            SetEntity(sqlBuilder, tCZBackRecordEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(BaseEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(BaseEntity.FieldModifiedBy, this.UserInfo.RealName);
            } 
            sqlBuilder.SetDBNow(BaseEntity.FieldModifiedOn);
            // The row is matched on Id alone, so Id must be set on the entity before the update.
            sqlBuilder.SetWhere(tCZBackRecordEntity.FieldId, tCZBackRecordEntity.Id);

            // Returns EndUpdate's result unchanged.
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 设置实体对象
        /// <summary>
        /// 设置实体对象
        /// </summary>
        /// <param name="sqlBuilder">SQL语句生成器</param>
        /// <param name="tCZBackRecordEntity">对象实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, tCZBackRecordEntity tCZBackRecordEntity)
        {
            // This column list is the single mapping for both insert and update, so a new column
            // needs one line here. SortCode is included, which means AddEntity's generated value
            // is written.
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldName, tCZBackRecordEntity.Name);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldCode, tCZBackRecordEntity.Code);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldCardNO, tCZBackRecordEntity.CardNO);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldOrderno, tCZBackRecordEntity.Orderno);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldKInd_No, tCZBackRecordEntity.KInd_No);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldBackMoney, tCZBackRecordEntity.BackMoney);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldOrdernoCZ, tCZBackRecordEntity.OrdernoCZ);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldOrdernoCZCancel, tCZBackRecordEntity.OrdernoCZCancel);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldOrdernoCZCancel2, tCZBackRecordEntity.OrdernoCZCancel2);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldState, tCZBackRecordEntity.State);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldAuditBy, tCZBackRecordEntity.AuditBy);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldAuditUserID, tCZBackRecordEntity.AuditUserID);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldAuditTime, tCZBackRecordEntity.AuditTime);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldEnabled, tCZBackRecordEntity.Enabled);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldDeletionStateCode, tCZBackRecordEntity.DeletionStateCode);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldSortCode, tCZBackRecordEntity.SortCode);
            sqlBuilder.SetValue(tCZBackRecordEntity.FieldDescription, tCZBackRecordEntity.Description);
        }
        #endregion

        #region 删除
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="id">记录编号</param>
		public int Delete(int id)
		{
            // Deletes by the Id column through the base Delete.
            return this.Delete(new KeyValuePair<string, object>(tCZBackRecordEntity.FieldId, id));
        }
        #endregion

        #region  批量更新日志
        /// <summary>
        /// 批量更新日志
        /// </summary>
        /// <param name="newEntity">对象实体</param>
	    public string GetUpdateLog(tCZBackRecordEntity newEntity)
	    {   
            // 根据Id获取原有实体
            tCZBackRecordEntity tCZBackRecordEntity =  GetEntity(newEntity.Id.ToString());

            // The stored row was loaded by newEntity.Id just above. An Id with no value turns into
            // an empty string there, and int.Parse throws.
            string changeContent = string.Empty;
            // If the runtime types differ or Equals reports the two as equal, no properties are
            // compared and the result is an empty string.
            if(newEntity.GetType() == tCZBackRecordEntity.GetType() && !tCZBackRecordEntity.Equals(newEntity)) 
            {
                // 根据实体获取他所有属性
                PropertyInfo[] propertyInfo = typeof(tCZBackRecordEntity).GetProperties();
                // Every public property is walked, including Id and the audit fields. Reflection
                // does not promise any particular property order, so the order of log fragments
                // can vary.
                for(int i = 0; i < propertyInfo.Length; i++) 
                {
                    // 获取属性值
                    object val1 = propertyInfo[i].GetValue(tCZBackRecordEntity, null);
                    // val1 is the stored value and val2 the incoming one, so BuildUpdateLog gets
                    // old before new.
                    object val2 = propertyInfo[i].GetValue(newEntity, null);
                    // 比较属性值
                    changeContent += this.BuildUpdateLog(propertyInfo[i].Name, newEntity.GetPropertyName(propertyInfo[i].Name), val1, val2);                    
                }
            }
            return changeContent;
        }        
	    #endregion

        #region   单字段更新日志
        /// <summary>
        /// 单字段更新日志
        /// </summary>
        /// <param name="id">记录编号</param>
        /// <param name="parameter">更新参数</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
	    {   
            tCZBackRecordEntity tCZBackRecordEntity = new tCZBackRecordEntity();

            // The old value comes from the base GetProperty by id, with the key used as the column
            // name. The empty entity above only supplies the display name, and it causes no
            // database read.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;

            return this.BuildUpdateLog(parameter.Key, 
                                       tCZBackRecordEntity.GetPropertyName(parameter.Key), 
                                       oldValue, 
                                       newValue);
        }
        #endregion

        #region   多字段更新日志
        /// <summary>
        /// 多字段更新日志
        /// </summary>
        /// <param name="id">记录编号</param>
        /// <param name="parameters">更新参数</param>
	    public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
	    {   
            // 根据Id获取原有实体
            tCZBackRecordEntity tCZBackRecordEntity =  GetEntity(id);

            string changeContent = string.Empty;

            // The stored entity is loaded once for all parameters. An empty list returns an empty
            // string.
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The key must match a property name exactly. Otherwise GetProperty returns null
                // and the GetValue call throws NullReferenceException.
                object oldValue = tCZBackRecordEntity.GetType().GetProperty(parameter.Key).GetValue(tCZBackRecordEntity, null);
                object newValue = parameter.Value;
                changeContent += this.BuildUpdateLog(parameter.Key,
                                                     tCZBackRecordEntity.GetPropertyName(parameter.Key), 
                                                     oldValue, 
                                                     newValue);
            }

            // Fragments are joined in the order the parameters were given.
            return changeContent;
        }
        #endregion
	}
}
