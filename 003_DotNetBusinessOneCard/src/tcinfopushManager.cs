/*
 * Persists tcinfopushEntity records in one table through BaseManager. SQLBuilder composes the
 * insert and update statements, and GetDataTable loads rows back by Id or Code. Insert and update
 * both run SetEntity for the same 16 columns, then add the user and database-time audit stamps.
 * How AddEntity fills the key and what it returns depends on the Identity and ReturnId flags held
 * on the instance, together with the database type. The three GetUpdateLog forms read current
 * stored values and build change text by passing each old/new pair to BuildUpdateLog.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using DotNet.Utilities;

    /// <summary>
    /// tcinfopush
	/// </summary>
	public class tcinfopushManager : BaseManager, IBaseManager
	{
        #region 构造函数
        /// <summary>
        /// 默认构造函数，构造tcinfopush管理器
        /// </summary>
        public tcinfopushManager()
            : base()
        {
            // The constructors that take an IDbHelper or BaseUserInfo reach this one, so they
            // inherit the entity's table name and the "Id" key.
            this.CurrentTableName = tcinfopushEntity.TableName;
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数，构造tcinfopush管理器，并指向指定的数据库表
        /// </summary>
        /// <param name="tableName">数据库表名</param>
        public tcinfopushManager(string tableName)
        {
            // This constructor skips the default one, so only the table name is set and PrimaryKey
            // is left to BaseManager.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数，构造tcinfopush管理器
        /// </summary>
        /// <param name="dbHelper">数据帮助类</param>
        public tcinfopushManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数，构造tcinfopush管理器
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        public tcinfopushManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数，构造tcinfopush管理器
        /// </summary>
        /// <param name="dbHelper">数据帮助类</param>
        /// <param name="userInfo">当前用户</param>
        public tcinfopushManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数，构造tcinfopush管理器，并设置当前用户
        /// </summary>
        /// <param name="dbHelper">数据帮助类</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tableName">数据库表名</param>
        public tcinfopushManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so the given name overrides
            // tcinfopushEntity.TableName.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数，构造tcinfopush管理器，并设置当前用户
        /// </summary>
        /// <param name="dbHelper">数据帮助类</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="dtOptionInfo">控件扩展属性表</param>
        public tcinfopushManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // The option table is stored on the base manager; this class does not read it.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="tcinfopushEntity">对象实体</param>
        /// <returns></returns>
        public string Add(tcinfopushEntity tcinfopushEntity)
        {
            // The key mode comes from the current Identity and ReturnId fields.
            return this.AddEntity(tcinfopushEntity);
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="tcinfopushEntity">对象实体</param>
        /// <param name="identity">是否自增数据库对象实体</param>
        /// <param name="returnId">是否返回自增编号</param>
        /// <returns></returns>
        public string Add(tcinfopushEntity tcinfopushEntity, bool identity, bool returnId)
        {
            // These assignments persist on the instance and affect every later AddEntity call
            // through it.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tcinfopushEntity);
        }
        #endregion

        #region 更新
		/// <summary>
		/// 更新记录
		/// </summary>
		/// <param name="tcinfopushEntity">对象实体</param>
		/// <returns></returns>
		public int Update(tcinfopushEntity tcinfopushEntity)
        {
            return this.UpdateEntity(tcinfopushEntity);
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">记录编号</param>
        public tcinfopushEntity GetEntity(string id)
        {
            // A null or non-numeric id makes int.Parse throw before the database is touched.
            return this.GetEntity(int.Parse(id));
        }

		/// <summary>
		/// 获取实体
		/// </summary>
        /// <param name="id">记录编号</param>
        public tcinfopushEntity GetEntity(int id)
        {
            // The single-filter query on the Id column feeds the entity's DataTable constructor.
            tcinfopushEntity tcinfopushEntity = new tcinfopushEntity(this.GetDataTable(new KeyValuePair<string, object>(tcinfopushEntity.FieldId, id)));
            return tcinfopushEntity;
        }

		/// <summary>
        /// 获取实体
		/// </summary>
        /// <param name="code">编码</param>
        public tcinfopushEntity GetEntityByCode(string code)
        {
            // Filters on the Code column rather than Id.
            tcinfopushEntity tcinfopushEntity = new tcinfopushEntity(this.GetDataTable(new KeyValuePair<string, object>(tcinfopushEntity.FieldCode, code)));
            return tcinfopushEntity;
        }
        #endregion

        #region 添加实体对象
        /// <summary>
        /// 添加实体对象
        /// </summary>
        /// <param name="tcinfopushEntity">对象实体</param>
        public string AddEntity(tcinfopushEntity tcinfopushEntity)
        {
            // Holds the string returned to the caller. It is only filled from a pre-fetched
            // Oracle/DB2 sequence value or from EndInsert on SqlServer/Access.
            string result = string.Empty;

            // 没有指定排序码时，自动获取排序码
            if (tcinfopushEntity.SortCode == null || tcinfopushEntity.SortCode == 0)
            {
                // A null or zero SortCode gets the next value for this table, so a deliberate 0
                // cannot be stored.
                tcinfopushEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // 增加记录
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tcinfopushEntity.FieldId);
            // Manual-key mode: whatever Id the entity carries goes into the insert.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(tcinfopushEntity.FieldId, tcinfopushEntity.Id);
            }
            else
            {
                // In identity mode without ReturnId, Oracle and DB2 compute the key inside the
                // INSERT from a sequence named from the upper-cased table. For a table "xyz",
                // Oracle gets "SEQ_XYZ.NEXTVAL" and DB2 gets "NEXT VALUE FOR SEQ_XYZ".
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tcinfopushEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tcinfopushEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Here Identity is on, and either ReturnId is set or the database is something
                    // other than Oracle/DB2. SqlServer and Access write no Id and rely on the
                    // column's own identity.
                    if (this.Identity)
                    {
                        if ((this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                        {
                            // With ReturnId on Oracle/DB2, a missing Id is drawn from
                            // BaseSequenceManager before inserting, so the caller gets it back in
                            // result.
                            if (tcinfopushEntity.Id == null)
                            {
                                if (string.IsNullOrEmpty(result))
                                {
                                    BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                    result = baseSequenceManager.GetSequence(this.CurrentTableName);
                                }
                                // A non-numeric sequence value makes int.Parse throw and the
                                // insert never runs.
                                tcinfopushEntity.Id = int.Parse(result);
                            }
                            // A caller-supplied Id is kept, and in that case result stays empty.
                            sqlBuilder.SetValue(tcinfopushEntity.FieldId, tcinfopushEntity.Id);
                        }
                    }
                }
            }
            // The shared column mapping comes first, then the audit columns.
            SetEntity(sqlBuilder, tcinfopushEntity);
            // Creator and modifier identity are only written when a UserInfo is set. The
            // timestamps are always set.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(BaseEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(BaseEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // Creation and modification times come from the database server's clock.
            sqlBuilder.SetDBNow(BaseEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(BaseEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(BaseEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(BaseEntity.FieldModifiedOn);
            // For SqlServer and Access with Identity, the new key is read back from EndInsert and
            // returned as a string.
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
        /// <param name="tcinfopushEntity">对象实体</param>
        public int UpdateEntity(tcinfopushEntity tcinfopushEntity)
        {
            // 更新记录
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Creator fields are not touched, so an update keeps the original creation stamp.
            SetEntity(sqlBuilder, tcinfopushEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(BaseEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(BaseEntity.FieldModifiedBy, this.UserInfo.RealName);
            } 
            sqlBuilder.SetDBNow(BaseEntity.FieldModifiedOn);
            // The update targets the row whose Id equals the entity's Id.
            sqlBuilder.SetWhere(tcinfopushEntity.FieldId, tcinfopushEntity.Id);

            // EndUpdate's return value is passed through unchanged.
            int result = sqlBuilder.EndUpdate();

            return result;
        }
        #endregion

        #region 设置实体对象
        /// <summary>
        /// 设置实体对象
        /// </summary>
        /// <param name="sqlBuilder">SQL语句生成器</param>
        /// <param name="tcinfopushEntity">对象实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, tcinfopushEntity tcinfopushEntity)
        {
            // One list serves both insert and update. Adding or removing a column here changes
            // both statements.
            sqlBuilder.SetValue(tcinfopushEntity.FieldCode, tcinfopushEntity.Code);
            sqlBuilder.SetValue(tcinfopushEntity.FieldName, tcinfopushEntity.Name);
            sqlBuilder.SetValue(tcinfopushEntity.FieldTid, tcinfopushEntity.Tid);
            sqlBuilder.SetValue(tcinfopushEntity.FieldJingquid, tcinfopushEntity.Jingquid);
            sqlBuilder.SetValue(tcinfopushEntity.FieldTtype, tcinfopushEntity.Ttype);
            sqlBuilder.SetValue(tcinfopushEntity.FieldPid, tcinfopushEntity.Pid);
            sqlBuilder.SetValue(tcinfopushEntity.FieldPdate, tcinfopushEntity.Pdate);
            sqlBuilder.SetValue(tcinfopushEntity.FieldState, tcinfopushEntity.State);
            sqlBuilder.SetValue(tcinfopushEntity.FieldReqdata, tcinfopushEntity.Reqdata);
            sqlBuilder.SetValue(tcinfopushEntity.FieldResdata, tcinfopushEntity.Resdata);
            sqlBuilder.SetValue(tcinfopushEntity.FieldVn, tcinfopushEntity.Vn);
            sqlBuilder.SetValue(tcinfopushEntity.FieldEdate, tcinfopushEntity.Edate);
            sqlBuilder.SetValue(tcinfopushEntity.FieldEnabled, tcinfopushEntity.Enabled);
            sqlBuilder.SetValue(tcinfopushEntity.FieldDeletionStateCode, tcinfopushEntity.DeletionStateCode);
            sqlBuilder.SetValue(tcinfopushEntity.FieldSortCode, tcinfopushEntity.SortCode);
            sqlBuilder.SetValue(tcinfopushEntity.FieldDescription, tcinfopushEntity.Description);
        }
        #endregion

        #region 删除
		/// <summary>
		/// 删除
		/// </summary>
		/// <param name="id">记录编号</param>
		public int Delete(int id)
		{
            // Removes by the Id column using the base Delete.
            return this.Delete(new KeyValuePair<string, object>(tcinfopushEntity.FieldId, id));
        }
        #endregion

        #region  批量更新日志
        /// <summary>
        /// 批量更新日志
        /// </summary>
        /// <param name="newEntity">对象实体</param>
	    public string GetUpdateLog(tcinfopushEntity newEntity)
	    {   
            // 根据Id获取原有实体
            tcinfopushEntity tcinfopushEntity =  GetEntity(newEntity.Id.ToString());

            // The stored entity was loaded by newEntity.Id. An Id with no value becomes an empty
            // string there, and int.Parse throws.
            string changeContent = string.Empty;
            // An exact type match and a false Equals are both needed; otherwise the empty string
            // is returned.
            if(newEntity.GetType() == tcinfopushEntity.GetType() && !tcinfopushEntity.Equals(newEntity)) 
            {
                // 根据实体获取他所有属性
                PropertyInfo[] propertyInfo = typeof(tcinfopushEntity).GetProperties();
                // Every public property is compared, and reflection gives no fixed property order,
                // so fragment order may vary.
                for(int i = 0; i < propertyInfo.Length; i++) 
                {
                    // 获取属性值
                    object val1 = propertyInfo[i].GetValue(tcinfopushEntity, null);
                    // The stored value is passed as old and the incoming value as new.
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
            tcinfopushEntity tcinfopushEntity = new tcinfopushEntity();

            // The old value is read with the base GetProperty by id, using the key as a column
            // name. The empty entity above is only asked for the display name.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;

            return this.BuildUpdateLog(parameter.Key, 
                                       tcinfopushEntity.GetPropertyName(parameter.Key), 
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
            tcinfopushEntity tcinfopushEntity =  GetEntity(id);

            string changeContent = string.Empty;

            // The stored entity is loaded once for all parameters. No parameters means an empty
            // string.
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // An unknown or differently cased key makes GetProperty return null, and GetValue
                // then throws NullReferenceException.
                object oldValue = tcinfopushEntity.GetType().GetProperty(parameter.Key).GetValue(tcinfopushEntity, null);
                object newValue = parameter.Value;
                changeContent += this.BuildUpdateLog(parameter.Key,
                                                     tcinfopushEntity.GetPropertyName(parameter.Key), 
                                                     oldValue, 
                                                     newValue);
            }

            // Fragments appear in the same order as the parameters.
            return changeContent;
        }
        #endregion
	}
}
