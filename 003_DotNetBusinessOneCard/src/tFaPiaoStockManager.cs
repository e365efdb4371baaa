/*
 * Reads and writes rows of one table through the shared BaseManager plumbing. Constructors set the
 * table name, the "Id" key column, whether the database generates that key, and optionally a
 * DbHelper and the acting user. Inserts and updates both go through SQLBuilder, and SetEntity
 * supplies the same business columns to each. AddEntity also handles the key according to the
 * database type and stamps creator and modifier columns. Loads wrap the DataTable returned by
 * GetDataTable in a new entity, and the GetUpdateLog overloads compare stored values with new ones
 * through reflection to build change text.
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
    /// 发票信息表
    /// </summary>
	public class tFaPiaoStockManager : BaseManager, IBaseManager
	{
        ///<summary>
        /// 构造函数
        ///<summary>
        public tFaPiaoStockManager()
		{
			// The key column is always "Id". Whether the database generates it comes from the
			// entity's keyIsIdentity flag, and AddEntity branches on that flag.
			CurrentTableName = tFaPiaoStockEntity.TableName;
			PrimaryKey = "Id";
            Identity = tFaPiaoStockEntity.keyIsIdentity;
        }
        /// <summary>
        /// This constructor does not chain, so DbHelper and UserInfo stay unset. A DbHelper must be
        /// assigned before AddEntity, which reads DbHelper.CurrentDbType.
        /// </summary>
        public tFaPiaoStockManager(string tableName)
		{
			CurrentTableName = tableName;
			PrimaryKey = "Id";
            Identity = tFaPiaoStockEntity.keyIsIdentity;
        }

        public tFaPiaoStockManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper;
		}

        public tFaPiaoStockManager(BaseUserInfo userInfo) : this()
		{
			this.UserInfo = userInfo;
		}
        public tFaPiaoStockManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
			this.UserInfo = userInfo;
		}
		/// <summary>
		/// The parameterless constructor runs first, so the table name given here replaces the
		/// default after the key and identity settings are in place.
		/// </summary>
		public tFaPiaoStockManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) :this(dbHelper, userInfo)
        {
			CurrentTableName = tableName;
		}
		/// <summary>
		/// The option table is kept on the base dtOptionInfo field.
		/// </summary>
		public tFaPiaoStockManager(IDbHelper dbHelper, BaseUserInfo userInfo,DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}

		/// <summary>
		/// 增加
		/// <param name="tFaPiaoStockEntity">对象实体</param>
		/// </summary>
		public string Add(tFaPiaoStockEntity tFaPiaoStockEntity)
		{
			 return AddEntity(tFaPiaoStockEntity);
		}
		/// <summary>
		/// 增加
		/// <param name="tFaPiaoStockEntity">对象实体</param>
		/// <param name="identity">自动增长,如果不是自动增长，需要变改这个参数</param>
		/// <param name="returnId">返回Id,自动增长时为true时,非自动增长要设计存储过程方式</param>
		/// </summary>
		public string Add(tFaPiaoStockEntity tFaPiaoStockEntity, bool identity, bool returnId)
		{
			//主键是否自增长
			this.Identity = identity;
			//返回处理类型
			this.ReturnId = returnId;
			// Identity and ReturnId stay set on this manager after the call, so later Add or
			// AddEntity calls on the same instance keep using them.
			return AddEntity(tFaPiaoStockEntity);
		}

		/// <summary>
		///  更新:按主键,不论是否存在对象属性Null值
		///<param name="tFaPiaoStockEntity">对象实体</param>
		/// </summary>
		public int Update(tFaPiaoStockEntity tFaPiaoStockEntity)
		{
			return UpdateEntity(tFaPiaoStockEntity);
		}

		/// <summary>
		/// 装载单体对象
		/// </summary>
		public tFaPiaoStockEntity GetEntity(string id)
		{
            // int.Parse throws FormatException for text that is not a whole number, such as "12a",
            // before any query runs.
            return GetEntity(int.Parse(id));
		} 

		/// <summary>
		/// 装载单体对象
		/// </summary>
		public tFaPiaoStockEntity GetEntity(int id)
		{
			// Queries rows whose Id column equals the given value and passes the resulting
			// DataTable to the entity constructor, which builds the object from it.
			tFaPiaoStockEntity tFaPiaoStockEntity = new tFaPiaoStockEntity(GetDataTable(new KeyValuePair<string, object>(tFaPiaoStockEntity.FieldId, id),0));
			return tFaPiaoStockEntity;
		} 
		/// <summary>
		/// 装载单体对象
		/// </summary>
		public tFaPiaoStockEntity GetEntityByCode(string code)
		{
			// Same lookup, keyed on the Code column instead of Id.
			tFaPiaoStockEntity tFaPiaoStockEntity = new tFaPiaoStockEntity(GetDataTable(new KeyValuePair<string, object>(tFaPiaoStockEntity.FieldCode, code),0));
			return tFaPiaoStockEntity;
		} 

		
		
		/// <summary>
		/// 增加
		/// <param name="tFaPiaoStockEntity">对象实体</param>
		/// </summary>
		public string AddEntity(tFaPiaoStockEntity tFaPiaoStockEntity)
		{
			// Holds the value returned to the caller. It stays empty unless a SQL Server or Access
			// insert returns a key, or an Oracle or DB2 key is fetched from BaseSequenceManager
			// below.
			string result=string.Empty;
		    //单据的编号，自动生成
			if (tFaPiaoStockEntity.SortCode == null || tFaPiaoStockEntity.SortCode == 0)
			{
				// A null or zero SortCode is replaced by BaseClass.GetSequence for the current
				// table before any column is written, so SetEntity writes the generated value.
				tFaPiaoStockEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}

			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper,Identity,ReturnId);
			//表名
			sqlBuilder.BeginInsert(this.CurrentTableName, tFaPiaoStockEntity.FieldId);
			// With a key the database does not generate, the caller's Id is written as is, and the
			// method returns an empty string.
			if (!Identity)
			{
				//如果没有自动增长，就传入主键值
			    sqlBuilder.SetValue(tFaPiaoStockEntity.FieldId, tFaPiaoStockEntity.Id);
			}
            else
			{
				//返回主键是否为自动增长
				if(!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
				{
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						// Oracle takes the key from a sequence named after the table. For a table
						// "abc" the column formula is SEQ_ABC.NEXTVAL, evaluated inside the INSERT
						// itself.
						sqlBuilder.SetFormula(tFaPiaoStockEntity.FieldId,"SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
					{
						// DB2 form of the same rule: for a table "abc" the formula is NEXT VALUE
						// FOR SEQ_ABC.
						sqlBuilder.SetFormula(tFaPiaoStockEntity.FieldId,"NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
					}
				}
				else
				{
                    // Reached when ReturnId is true, or when the database is neither Oracle nor
                    // DB2. Only Oracle and DB2 get an explicit key here, so any other database
                    // type leaves the Id column out of the insert.
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
					{
						if(tFaPiaoStockEntity.Id == null)
						{
							// result is still empty at this point, so the key is fetched from
							// BaseSequenceManager. Fetching it before the INSERT lets the method
							// return the new key.
							if(string.IsNullOrEmpty(result))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper,Identity);
								result = baseSequenceManager.GetSequence(this.CurrentTableName);
							}
							// The sequence text must parse as an integer; for example "1001"
							// becomes Id 1001 and is also the value returned.
							tFaPiaoStockEntity.Id = int.Parse(result);
						}
						sqlBuilder.SetValue(tFaPiaoStockEntity.FieldId, tFaPiaoStockEntity.Id);
					}
				}
				
			}
			// Business columns follow the key, so insert and update share one column list from
			// SetEntity.
			SetEntity(sqlBuilder, tFaPiaoStockEntity);
			if (this.UserInfo != null)
			{
                sqlBuilder.SetValue(tFaPiaoStockEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaPiaoStockEntity.FieldCreateBy, UserInfo.RealName);
			}
            // Creation and modification times use the database clock through SetDBNow. The user
            // columns are written only when UserInfo is present.
            sqlBuilder.SetDBNow(tFaPiaoStockEntity.FieldCreateOn);
			if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tFaPiaoStockEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaPiaoStockEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tFaPiaoStockEntity.FieldModifiedOn);

			//自动增长,返回主键
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
			{
				// Only SQL Server and Access with a generated key turn the EndInsert return value
				// into the result string.
				result = sqlBuilder.EndInsert().ToString();
			}
			else//没有自动增长或返回影响的行数
			{
				sqlBuilder.EndInsert();
			}
			return result;
		}

		/// <summary>
		/// 修改
		/// <param name="tFaPiaoStockEntity">对象实体</param>
		/// </summary>
		public int UpdateEntity(tFaPiaoStockEntity tFaPiaoStockEntity)
		{
			// Built without the identity and return flags, because an update produces no key.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);
			SetEntity(sqlBuilder,tFaPiaoStockEntity);
			if (this.UserInfo != null)
			{
                sqlBuilder.SetValue(tFaPiaoStockEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaPiaoStockEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tFaPiaoStockEntity.FieldModifiedOn);
            // The WHERE clause uses Id alone. Creation columns are not written, so they keep their
            // inserted values.
            sqlBuilder.SetWhere(tFaPiaoStockEntity.FieldId, tFaPiaoStockEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		#region 获取实体
		/// <summary>
        /// 取得tFaPiaoStock实体类
        /// </summary> 
		private void SetEntity(SQLBuilder sqlBuilder, tFaPiaoStockEntity tFaPiaoStockEntity)
		{
            // Every business column is written from the entity, null values included, so updating
            // with a partly filled entity overwrites stored values. A new column added here
            // reaches both insert and update.
            sqlBuilder.SetValue(tFaPiaoStockEntity.FieldName, tFaPiaoStockEntity.Name);
            sqlBuilder.SetValue(tFaPiaoStockEntity.FieldCode, tFaPiaoStockEntity.Code);
            sqlBuilder.SetValue(tFaPiaoStockEntity.FieldTaxcode, tFaPiaoStockEntity.Taxcode);
            sqlBuilder.SetValue(tFaPiaoStockEntity.FieldStatus, tFaPiaoStockEntity.Status);
            sqlBuilder.SetValue(tFaPiaoStockEntity.FieldApplyDate, tFaPiaoStockEntity.ApplyDate);
            sqlBuilder.SetValue(tFaPiaoStockEntity.FieldUseDate, tFaPiaoStockEntity.UseDate);
            sqlBuilder.SetValue(tFaPiaoStockEntity.FieldEnabled, tFaPiaoStockEntity.Enabled);
            sqlBuilder.SetValue(tFaPiaoStockEntity.FieldDeletionStateCode, tFaPiaoStockEntity.DeletionStateCode);
            sqlBuilder.SetValue(tFaPiaoStockEntity.FieldSortCode, tFaPiaoStockEntity.SortCode);
            sqlBuilder.SetValue(tFaPiaoStockEntity.FieldDescription, tFaPiaoStockEntity.Description);
		}
		#endregion 获取实体

		#region Delete(int id) 按主键删除记录
		/// <summary>
		/// 按主键删除记录
		/// </summary>
		/// <param name="id">Id</param>
		/// <returns>影响的行数</returns>
		public int Delete(int id)
		{
		    // Passes an Id column filter to the base Delete.
		    return Delete(new KeyValuePair<string, object>(tFaPiaoStockEntity.FieldId, id));
		}
		#endregion

	    #region public string GetUpdateLog(tFaPiaoStockEntity newEntity) 获取对象主要属性修改内容
        /// <summary>
        /// 获取对象主要属性修改内容
        /// </summary>
        public string GetUpdateLog(tFaPiaoStockEntity newEntity)
        {
            // Id must be set. Its text is parsed back through GetEntity(string) to load the stored
            // row.
            tFaPiaoStockEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder updateLog = new StringBuilder();
            // If Equals reports the two entities equal, no property is compared and an empty
            // string is returned.
            if (oldEntity.GetType() == newEntity.GetType()
                && !oldEntity.Equals(newEntity))
            {
                // Every public property of the entity type is passed to BuildUpdateLog along with
                // the display name from GetPropertyName, and the pieces are joined in property
                // order.
                PropertyInfo[] properties = typeof(tFaPiaoStockEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
					updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
			return updateLog.ToString();
        }
	    #endregion
	
	    #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter) 获取编辑内容
        /// <summary>
        /// 获取编辑内容
        /// </summary>
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			// The blank entity only supplies GetPropertyName. The old value is read from storage
			// by base.GetProperty using the id and the column key.
			tFaPiaoStockEntity entity = new tFaPiaoStockEntity();
			var oldValue = base.GetProperty(id, parameter.Key);
			var newValue = parameter.Value;
			return BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
		}
        #endregion
        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) 获取编辑内容
        /// <summary>
        /// 获取编辑内容
        /// </summary>
		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			// Loads the row once and reads every old value from that single entity.
			tFaPiaoStockEntity entity = GetEntity(id);
			StringBuilder updateLog = new StringBuilder();
			foreach(KeyValuePair<string, object> parameter in parameters)
			{
				// Each key must be the exact name of an entity property; otherwise GetProperty
				// returns null and the GetValue call throws.
				var oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
				var newValue = parameter.Value;
				updateLog.Append(BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return updateLog.ToString();
		}
        #endregion
    }
}
