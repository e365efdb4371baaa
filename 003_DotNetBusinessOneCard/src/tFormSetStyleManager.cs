/*
 * Stores and reads custom form style settings, such as a control's width and height for a form on
 * a computer, through helpers inherited from BaseManager. Keys are integers: the string GetEntity
 * overload runs int.Parse before querying, and the identity path parses a sequence string into Id.
 * AddEntity and UpdateEntity build statements with a SQLBuilder and share SetEntity for the
 * business columns, then add the audit columns. Identity and ReturnId, which live on the instance,
 * decide how AddEntity fills the key. The GetUpdateLog overloads compare stored values with new
 * ones through BuildUpdateLog.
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
    /// 自定义表样式设置表
    /// </summary>
    public class tFormSetStyleManager : BaseManager , IBaseManager
	{
        /// <summary>
        /// The dbHelper and userInfo constructors chain here, so they all start with the entity's
        /// table and the "Id" key.
        /// </summary>
        public tFormSetStyleManager()
        {
            CurrentTableName = tFormSetStyleEntity.TableName;
			this.PrimaryKey = "Id";
        }
        
        public tFormSetStyleManager(string tableName)
        {
            CurrentTableName = tableName;
		}

        public tFormSetStyleManager(IDbHelper dbHelper) 
            : this()
        {
			DbHelper = dbHelper;
		}
		
		public tFormSetStyleManager(BaseUserInfo userInfo) 
            : this()
		{
			UserInfo = userInfo;
		}

        public tFormSetStyleManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// Assigned last, so tableName replaces the default table set by the parameterless
        /// constructor.
        /// </summary>
        public tFormSetStyleManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        public tFormSetStyleManager(IDbHelper dbHelper, BaseUserInfo userInfo, System.Data.DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加
        /// </summary>
		public string Add(tFormSetStyleEntity tFormSetStyleEntity)
		{
            return AddEntity(tFormSetStyleEntity);
		}

        /// <summary>
        /// 增加
        /// </summary>
        public string Add(tFormSetStyleEntity tFormSetStyleEntity, bool identity, bool returnId)
        {
            // Identity and ReturnId stay on the instance after this call and steer every later
            // AddEntity, including calls made through the one-argument Add.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tFormSetStyleEntity);
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        public int Update(tFormSetStyleEntity tFormSetStyleEntity)
		{
            return UpdateEntity(tFormSetStyleEntity);
		}
		/// <summary>
        /// 根据编号获取信息实体类
        /// </summary>
        /// <returns></returns>
        public tFormSetStyleEntity GetEntity(string id)
		{
            // id must be a decimal integer string. "42" works, "abc" throws FormatException, a
            // value outside the Int32 range throws OverflowException, and null throws
            // ArgumentNullException.
            return GetEntity(int.Parse(id));
		}
		
		/// <summary>
        /// 根据编号获取信息实体类
        /// </summary>
        /// <returns></returns>
        public tFormSetStyleEntity GetEntity(int id)
		{
            // Filters on the Id column by the integer value and passes the resulting DataTable to
            // the entity constructor.
            tFormSetStyleEntity tFormSetStyleEntity = new tFormSetStyleEntity(GetDataTable(new KeyValuePair<string, object>(tFormSetStyleEntity.FieldId, id)));
            return tFormSetStyleEntity;
		}
        /// <summary>
        /// 根据唯一键获取信息实体类
        /// </summary>
        /// <returns></returns>
        public tFormSetStyleEntity GetEntityByCode(string code)
        {
            tFormSetStyleEntity tFormSetStyleEntity = new tFormSetStyleEntity(GetDataTable(new KeyValuePair<string, object>(tFormSetStyleEntity.FieldCode, code)));
            return tFormSetStyleEntity;
        }
	
        #region 增加一条数据．public string AddEntity(tFormSetStyleEntity tFormSetStyleEntity)
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public string AddEntity(tFormSetStyleEntity tFormSetStyleEntity)
		{
			// Returned to the caller. It stays empty unless the sequence branch fills it or
			// EndInsert returns a key.
			string identityId = string.Empty;
			
            // A SortCode of null or 0 is filled from BaseClass.GetSequence for the current table
            // before the insert is built.
            if (tFormSetStyleEntity.SortCode == null || tFormSetStyleEntity.SortCode == 0)
            {
                tFormSetStyleEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

		    SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tFormSetStyleEntity.FieldId);

		    if (!Identity)
            {
                // With Identity off, the caller's Id is written exactly as given.
                sqlBuilder.SetValue(tFormSetStyleEntity.FieldId, tFormSetStyleEntity.Id);
            }
            // 主键设置ReturnValueId指定为以插入的Id
            else
            {
                // With Identity on and ReturnId off, on Oracle or SqlServer the key gets a
                // sequence expression instead of a value. For a table named FormStyle this is
                // SEQ_FORMSTYLE.NEXTVAL or NEXT VALUE FOR SEQ_FORMSTYLE, so a sequence with that
                // upper-cased name must exist.
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // 1.如果Oracle数据库，使用序列作为主键
				    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tFormSetStyleEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
				    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tFormSetStyleEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
				}
                else
                {
				    // 2.如果SqlServer就插入手工单号，先获取最大单号，加1，转换成整数
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // Reached with Identity and ReturnId both on, on Oracle or SqlServer. A
                        // missing Id is taken from BaseSequenceManager and parsed as an int, so
                        // "17" becomes Id 17 and "17" is returned; a sequence value that is not an
                        // integer makes int.Parse throw.
                        if (tFormSetStyleEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(identityId))
                            {
                                //获取主表ID
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                identityId = sequenceManager.GetSequence(CurrentTableName);
                            }
                            tFormSetStyleEntity.Id = int.Parse(identityId);
                        }
                        sqlBuilder.SetValue(tFormSetStyleEntity.FieldId, tFormSetStyleEntity.Id);
                    }
                }
            }
            // SetEntity is shared with UpdateEntity, so both statements write the same business
            // columns.
            SetEntity(sqlBuilder, tFormSetStyleEntity);
			
			// Creator columns are filled only when a UserInfo is attached; the timestamp after
			// them is set either way.
			if(UserInfo != null)
			{
                sqlBuilder.SetValue(tFormSetStyleEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFormSetStyleEntity.FieldCreateBy, UserInfo.RealName);
			}
            sqlBuilder.SetDBNow(tFormSetStyleEntity.FieldCreateOn);
			if(UserInfo != null)
			{
                sqlBuilder.SetValue(tFormSetStyleEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFormSetStyleEntity.FieldModifiedBy, UserInfo.RealName);
			}
            sqlBuilder.SetDBNow(tFormSetStyleEntity.FieldModifiedOn);
			
			//主键设置返回以插入的Id  用于返回主键
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.MySql || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                // The key comes from EndInsert only with Identity on and MySql or Access; every
                // other path ignores the result of EndInsert.
                identityId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
			    sqlBuilder.EndInsert();
            }
            return identityId;  // like as PK or AutoId
		}
		#endregion
		
        #region 更新一条数据．public int UpdateEntity(tFormSetStyleEntity tFormSetStyleEntity)
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public int UpdateEntity(tFormSetStyleEntity tFormSetStyleEntity)
		{
			// This builder gets no identity flags, since an update never creates a key.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			
            sqlBuilder.BeginUpdate(CurrentTableName);
			
            SetEntity(sqlBuilder, tFormSetStyleEntity);
			if(UserInfo != null)
			{
                sqlBuilder.SetValue(tFormSetStyleEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFormSetStyleEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tFormSetStyleEntity.FieldModifiedOn);

            // Matches the row on the entity's integer Id and returns the int from EndUpdate
            // unchanged.
            sqlBuilder.SetWhere(tFormSetStyleEntity.FieldId, tFormSetStyleEntity.Id);

			return sqlBuilder.EndUpdate();
		}
		#endregion
		/// <summary>
		/// Inserts and updates write exactly these columns plus the audit columns, so a new entity
		/// column must be added here before it is stored.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tFormSetStyleEntity tFormSetStyleEntity)
		{
            sqlBuilder.SetValue(tFormSetStyleEntity.FieldCode, tFormSetStyleEntity.Code);
            sqlBuilder.SetValue(tFormSetStyleEntity.FieldName, tFormSetStyleEntity.Name);
            sqlBuilder.SetValue(tFormSetStyleEntity.FieldComputerNM, tFormSetStyleEntity.ComputerNM);
            sqlBuilder.SetValue(tFormSetStyleEntity.FieldFormNM, tFormSetStyleEntity.FormNM);
            sqlBuilder.SetValue(tFormSetStyleEntity.FieldControlTypeNM, tFormSetStyleEntity.ControlTypeNM);
            sqlBuilder.SetValue(tFormSetStyleEntity.FieldControlNM, tFormSetStyleEntity.ControlNM);
            sqlBuilder.SetValue(tFormSetStyleEntity.FieldWidth, tFormSetStyleEntity.Width);
            sqlBuilder.SetValue(tFormSetStyleEntity.FieldHeight, tFormSetStyleEntity.Height);
            sqlBuilder.SetValue(tFormSetStyleEntity.FieldEnabled, tFormSetStyleEntity.Enabled);
            sqlBuilder.SetValue(tFormSetStyleEntity.FieldDeletionStateCode, tFormSetStyleEntity.DeletionStateCode);
            sqlBuilder.SetValue(tFormSetStyleEntity.FieldSortCode, tFormSetStyleEntity.SortCode);
            sqlBuilder.SetValue(tFormSetStyleEntity.FieldDescription, tFormSetStyleEntity.Description);
            sqlBuilder.SetValue(tFormSetStyleEntity.FieldIPAddr, tFormSetStyleEntity.IPAddr);
        }
		
        #region 根据主键删除一条数据public int Delete(int id)
        /// <summary>
        /// 根据主键删除一条数据
        /// </summary>
        /// <param name="id"></param>
        public int Delete(int id)
		{
            // Passes the integer key with the Id column to the base Delete overload.
            return Delete(new KeyValuePair<string, object>(tFormSetStyleEntity.FieldId, id));
		}
		#endregion
				
        #region 获取修改日志记录
        /// <summary>
        /// 获取修改日志记录（根据对象进行比较）
        /// </summary>
        /// <param name="newEntity">新对象</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(tFormSetStyleEntity newEntity)
        {            
            // The Id is turned into a string and parsed back to an int by GetEntity(string), so it
            // must be set to a valid integer.
            tFormSetStyleEntity oldEntity = GetEntity(newEntity.Id.ToString());
            
            StringBuilder result = new StringBuilder();
            // Log text is built only when both objects have the same type and Equals reports them
            // as different; each public property then goes through BuildUpdateLog.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] propertyInfoArray = typeof(tFormSetStyleEntity).GetProperties();

                for (int j = 0; j < propertyInfoArray.Length; j++)
                {
                    object oldValue = propertyInfoArray[j].GetValue(oldEntity, null);
                    object objectNew = propertyInfoArray[j].GetValue(newEntity, null);

                    result.Append(BuildUpdateLog(propertyInfoArray[j].Name, newEntity.GetPropertyName(propertyInfoArray[j].Name), oldValue, objectNew));
                    
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// 获取修改日志记录（根据属性进行比较）
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">属性（字段名，属性值）</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The empty entity is used only for GetPropertyName; GetProperty reads the stored old
            // value for id.
            tFormSetStyleEntity tFormSetStyleEntity = new tFormSetStyleEntity();

            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;

            return BuildUpdateLog(parameter.Key, tFormSetStyleEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取修改日志记录（根据属性进行比较）
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">属性（字段名，属性值）</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // GetEntity(string) parses id as an int first. Each parameter.Key must match a
            // property name exactly, because GetProperty returns null otherwise and GetValue then
            // throws.
            tFormSetStyleEntity oldEntity = GetEntity(id);

            StringBuilder result = new StringBuilder();

            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;

                result.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return result.ToString();
        }
        #endregion
    }
}
