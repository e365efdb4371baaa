/*
 * Stores and loads one table's records through BaseManager and SQLBuilder, using the same
 * construction, insert, update, load and change-log flow as the other managers. Beyond name, code,
 * tax code and status, the shared column list in SetEntity carries IDNumber, IDName, EquipID,
 * TaskType, TryTimes, TaskStop and T_FaceFingerInfo_DownLoadID. Both AddEntity and UpdateEntity
 * rely on that list. AddEntity chooses how to fill the Id column from the Identity and ReturnId
 * flags and the DbHelper's database type. The GetUpdateLog overloads load the stored record and
 * feed old and new values, with display names, to BuildUpdateLog.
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
    /// 人脸机下发任务或照片接口
    /// </summary>
	public class tFaceMachineTaskManager : BaseManager, IBaseManager
	{
        ///<summary>
        /// 构造函数
        ///<summary>
        public tFaceMachineTaskManager()
		{
			// The primary key column is fixed as "Id", and keyIsIdentity decides whether AddEntity
			// expects the database to generate it.
			CurrentTableName = tFaceMachineTaskEntity.TableName;
			PrimaryKey = "Id";
            Identity = tFaceMachineTaskEntity.keyIsIdentity;
        }
        /// <summary>
        /// Unlike the other constructors, this one does not go through the parameterless one. It
        /// sets only the table and key settings, leaving DbHelper unset for the caller to assign
        /// before any insert.
        /// </summary>
        public tFaceMachineTaskManager(string tableName)
		{
			CurrentTableName = tableName;
			PrimaryKey = "Id";
            Identity = tFaceMachineTaskEntity.keyIsIdentity;
        }

        public tFaceMachineTaskManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper;
		}

        public tFaceMachineTaskManager(BaseUserInfo userInfo) : this()
		{
			this.UserInfo = userInfo;
		}
        public tFaceMachineTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
			this.UserInfo = userInfo;
		}
		/// <summary>
		/// Chaining runs the parameterless constructor, then the DbHelper and user ones, and only
		/// then overrides the default table name with the one given.
		/// </summary>
		public tFaceMachineTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) :this(dbHelper, userInfo)
        {
			CurrentTableName = tableName;
		}
		/// <summary>
		/// The option table is stored on the base dtOptionInfo field.
		/// </summary>
		public tFaceMachineTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo,DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}

		/// <summary>
		/// 增加
		/// <param name="tFaceMachineTaskEntity">对象实体</param>
		/// </summary>
		public string Add(tFaceMachineTaskEntity tFaceMachineTaskEntity)
		{
			 return AddEntity(tFaceMachineTaskEntity);
		}
		/// <summary>
		/// 增加
		/// <param name="tFaceMachineTaskEntity">对象实体</param>
		/// <param name="identity">自动增长,如果不是自动增长，需要变改这个参数</param>
		/// <param name="returnId">返回Id,自动增长时为true时,非自动增长要设计存储过程方式</param>
		/// </summary>
		public string Add(tFaceMachineTaskEntity tFaceMachineTaskEntity, bool identity, bool returnId)
		{
			//主键是否自增长
			this.Identity = identity;
			//返回处理类型
			this.ReturnId = returnId;
			// The two flags are written to the manager itself, not passed per call, so they
			// persist for every later insert made with this instance.
			return AddEntity(tFaceMachineTaskEntity);
		}

		/// <summary>
		///  更新:按主键,不论是否存在对象属性Null值
		///<param name="tFaceMachineTaskEntity">对象实体</param>
		/// </summary>
		public int Update(tFaceMachineTaskEntity tFaceMachineTaskEntity)
		{
			return UpdateEntity(tFaceMachineTaskEntity);
		}

		/// <summary>
		/// 装载单体对象
		/// </summary>
		public tFaceMachineTaskEntity GetEntity(string id)
		{
            // The id text must be a whole number, or int.Parse throws before the database is
            // queried.
            return GetEntity(int.Parse(id));
		} 

		/// <summary>
		/// 装载单体对象
		/// </summary>
		public tFaceMachineTaskEntity GetEntity(int id)
		{
			// Rows matching the Id column are fetched as a DataTable, and the entity constructor
			// fills the object from it.
			tFaceMachineTaskEntity tFaceMachineTaskEntity = new tFaceMachineTaskEntity(GetDataTable(new KeyValuePair<string, object>(tFaceMachineTaskEntity.FieldId, id),0));
			return tFaceMachineTaskEntity;
		} 
		/// <summary>
		/// 装载单体对象
		/// </summary>
		public tFaceMachineTaskEntity GetEntityByCode(string code)
		{
			// The same pattern keyed on the Code column.
			tFaceMachineTaskEntity tFaceMachineTaskEntity = new tFaceMachineTaskEntity(GetDataTable(new KeyValuePair<string, object>(tFaceMachineTaskEntity.FieldCode, code),0));
			return tFaceMachineTaskEntity;
		} 

		
		
		/// <summary>
		/// 增加
		/// <param name="tFaceMachineTaskEntity">对象实体</param>
		/// </summary>
		public string AddEntity(tFaceMachineTaskEntity tFaceMachineTaskEntity)
		{
			// Empty unless a key comes back from SQL Server or Access, or is drawn from
			// BaseSequenceManager for Oracle or DB2; every other path returns an empty string.
			string result=string.Empty;
		    //单据的编号，自动生成
			if (tFaceMachineTaskEntity.SortCode == null || tFaceMachineTaskEntity.SortCode == 0)
			{
				// SortCode is only generated when it is null or 0, so a caller-supplied positive
				// value is kept.
				tFaceMachineTaskEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}

			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper,Identity,ReturnId);
			//表名
			sqlBuilder.BeginInsert(this.CurrentTableName, tFaceMachineTaskEntity.FieldId);
			// Without a database-generated key, the caller must supply Id, and it is written into
			// the insert unchanged.
			if (!Identity)
			{
				//如果没有自动增长，就传入主键值
			    sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldId, tFaceMachineTaskEntity.Id);
			}
            else
			{
				//返回主键是否为自动增长
				if(!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
				{
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						// For a table named "abc", Oracle gets the formula SEQ_ABC.NEXTVAL, so the
						// key is drawn inside the INSERT and is not known to this method.
						sqlBuilder.SetFormula(tFaceMachineTaskEntity.FieldId,"SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
					{
						// DB2 equivalent: for a table named "abc" the formula is NEXT VALUE FOR
						// SEQ_ABC.
						sqlBuilder.SetFormula(tFaceMachineTaskEntity.FieldId,"NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
					}
				}
				else
				{
                    // Oracle or DB2 with ReturnId true: the key is set explicitly so it can be
                    // returned. For SQL Server, Access or any other type, no Id value is added
                    // here.
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
					{
						if(tFaceMachineTaskEntity.Id == null)
						{
							// The check always passes, because result is still empty at this
							// point. An entity that already has an Id skips the fetch, and result
							// then stays empty.
							if(string.IsNullOrEmpty(result))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper,Identity);
								result = baseSequenceManager.GetSequence(this.CurrentTableName);
							}
							// Example: a sequence value of "57" gives Id 57, which is written to
							// the insert and returned by the method.
							tFaceMachineTaskEntity.Id = int.Parse(result);
						}
						sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldId, tFaceMachineTaskEntity.Id);
					}
				}
				
			}
			// SetEntity writes the business columns after the key handling, so the key logic does
			// not depend on them.
			SetEntity(sqlBuilder, tFaceMachineTaskEntity);
			if (this.UserInfo != null)
			{
                sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldCreateBy, UserInfo.RealName);
			}
            // Creation and modification timestamps come from the database through SetDBNow; the
            // user id and name columns are skipped when UserInfo is null.
            sqlBuilder.SetDBNow(tFaceMachineTaskEntity.FieldCreateOn);
			if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tFaceMachineTaskEntity.FieldModifiedOn);

			//自动增长,返回主键
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
			{
				// Only when Identity is true on SQL Server or Access is the EndInsert return value
				// converted to text and returned.
				result = sqlBuilder.EndInsert().ToString();
			}
			else//没有自动增长或返回影响的行数
			{
				// Other cases still run the insert, but its return value is discarded.
				sqlBuilder.EndInsert();
			}
			return result;
		}

		/// <summary>
		/// 修改
		/// <param name="tFaceMachineTaskEntity">对象实体</param>
		/// </summary>
		public int UpdateEntity(tFaceMachineTaskEntity tFaceMachineTaskEntity)
		{
			// The update builder needs neither the identity nor the return flag.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);
			SetEntity(sqlBuilder,tFaceMachineTaskEntity);
			if (this.UserInfo != null)
			{
                sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tFaceMachineTaskEntity.FieldModifiedOn);
            // Only the row whose Id matches is changed. Creator columns are left out, so they keep
            // the values written at insert.
            sqlBuilder.SetWhere(tFaceMachineTaskEntity.FieldId, tFaceMachineTaskEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		#region 获取实体
		/// <summary>
        /// 取得tFaceMachineTask实体类
        /// </summary> 
		private void SetEntity(SQLBuilder sqlBuilder, tFaceMachineTaskEntity tFaceMachineTaskEntity)
		{
            // Writes every business column, null values included, for both insert and update, so a
            // partly filled entity clears the columns it leaves empty.
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldName, tFaceMachineTaskEntity.Name);
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldCode, tFaceMachineTaskEntity.Code);
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldIDNumber, tFaceMachineTaskEntity.IDNumber);
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldIDName, tFaceMachineTaskEntity.IDName);
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldTaxcode, tFaceMachineTaskEntity.Taxcode);
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldEquipID, tFaceMachineTaskEntity.EquipID);
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldTaskType, tFaceMachineTaskEntity.TaskType);
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldStatus, tFaceMachineTaskEntity.Status);
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldTryTimes, tFaceMachineTaskEntity.TryTimes);
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldTaskStop, tFaceMachineTaskEntity.TaskStop);
            // The entity property and the field constant share the same name, so a renamed column
            // must change both the entity and this line.
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldT_FaceFingerInfo_DownLoadID, tFaceMachineTaskEntity.T_FaceFingerInfo_DownLoadID);
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldEnabled, tFaceMachineTaskEntity.Enabled);
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldDeletionStateCode, tFaceMachineTaskEntity.DeletionStateCode);
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldSortCode, tFaceMachineTaskEntity.SortCode);
            sqlBuilder.SetValue(tFaceMachineTaskEntity.FieldDescription, tFaceMachineTaskEntity.Description);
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
		    // Builds a single Id filter and hands it to the base Delete overload.
		    return Delete(new KeyValuePair<string, object>(tFaceMachineTaskEntity.FieldId, id));
		}
		#endregion

	    #region public string GetUpdateLog(tFaceMachineTaskEntity newEntity) 获取对象主要属性修改内容
        /// <summary>
        /// 获取对象主要属性修改内容
        /// </summary>
        public string GetUpdateLog(tFaceMachineTaskEntity newEntity)
        {
            // Id must be set. It goes through ToString and then int.Parse in GetEntity(string) to
            // load the stored record.
            tFaceMachineTaskEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder updateLog = new StringBuilder();
            // The comparison uses the entity's Equals; when the entities count as equal, the
            // method returns an empty string without touching any property.
            if (oldEntity.GetType() == newEntity.GetType()
                && !oldEntity.Equals(newEntity))
            {
                // Reflection walks every public property in order. Each old and new pair, plus
                // GetPropertyName's display name, goes to BuildUpdateLog, and the results are
                // concatenated.
                PropertyInfo[] properties = typeof(tFaceMachineTaskEntity).GetProperties();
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
			// A blank entity is enough here, since it only supplies the display name; the stored
			// old value comes from base.GetProperty for that id and column.
			tFaceMachineTaskEntity entity = new tFaceMachineTaskEntity();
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
			tFaceMachineTaskEntity entity = GetEntity(id);
			StringBuilder updateLog = new StringBuilder();
			foreach(KeyValuePair<string, object> parameter in parameters)
			{
				// The key must match an entity property name exactly; an unknown key makes
				// GetProperty return null, and calling GetValue on it throws.
				var oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
				var newValue = parameter.Value;
				updateLog.Append(BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return updateLog.ToString();
		}
        #endregion
    }
}
