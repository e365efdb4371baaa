/*
 * Handles reads and writes for the scenic-area category table as sightareamainEntity objects,
 * built on BaseManager. The constructors set the table and key and attach the database helper and
 * current user. AddEntity and UpdateEntity assemble the SQL through SQLBuilder and share SetEntity
 * for the eight business columns. The Identity and ReturnId values held on the manager decide
 * whether the insert writes the caller's key, a database sequence formula, a fetched sequence
 * value or the returned identity. The GetUpdateLog overloads compare stored values with incoming
 * ones and pass each pair to the inherited BuildUpdateLog.
 */
using System;
using System.Text;
using System.Data;
using System.Reflection;
using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// sightareamainManager
	/// 景区类别操作
	/// </summary>
	public class sightareamainManager : BaseManager, IBaseManager
	{
		#region  构造函数
		public sightareamainManager()
		{
			// Other constructors chain here to get the entity's table name and the "Id" key.
			this.CurrentTableName = sightareamainEntity.TableName;
			this.PrimaryKey = "Id";
		}

		public sightareamainManager(string tableName)
		{
			// Unlike the parameterless constructor, this sets only the table name.
			this.CurrentTableName = tableName;
		}

		public sightareamainManager(IDbHelper dbHelper) : this()
		{
			// this() has already set the table and key by the time the helper is attached.
			this.DbHelper = dbHelper;
		}

        public sightareamainManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

		public sightareamainManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
		{
			this.UserInfo = userInfo;
		}

		public sightareamainManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			// Overrides the default table name after the chained constructors have run.
			this.CurrentTableName = tableName;
		}

		public sightareamainManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}

        #endregion
		
		#region public string Add(sightareamainEntity sightareamainEntity)
		
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sightareamainEntity">sightareamainEntity</param>
        /// <returns>主键</returns>
		public string Add(sightareamainEntity sightareamainEntity)
		{
			return this.AddEntity(sightareamainEntity);
		}
		
		#endregion
		
		#region public string Add(sightareamainEntity sightareamainEntity, bool identity, bool returnId)
		
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sightareamainEntity">sightareamainEntity</param>
        /// <param name="identity">返回主键</param>
        /// <param name="returnId">返回ID</param>
        /// <returns>主键</returns>
		public string Add(sightareamainEntity sightareamainEntity, bool identity, bool returnId)
		{
            // Both values are kept on the manager, so they carry over to any later Add(entity)
            // call on this instance.
            this.Identity = identity;
			this.ReturnId = returnId;
			return this.AddEntity(sightareamainEntity);
		}
		
		#endregion
		
		#region public int Update(sightareamainEntity sightareamainEntity)
		
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sightareamainEntity">sightareamainEntity</param>
        /// <returns>int</returns>
		public int Update(sightareamainEntity sightareamainEntity)
		{
			return this.UpdateEntity(sightareamainEntity);
		}
		
		#endregion
		
		// 根据主键获取数据实体
		#region public sightareamainEntity GetEntity(string id)
		
        /// <param name="id">key</param>
        /// <returns>sightareamainEntity</returns>
		public sightareamainEntity GetEntity(string id)
		{
			// Non-numeric, empty or null text makes int.Parse throw before any query runs.
			return this.GetEntity(int.Parse(id));
		}
		
		#endregion
		
		#region public sightareamainEntity GetEntity(int id)
		
        /// <param name="id">key</param>
        /// <returns>sightareamainEntity</returns>
		public sightareamainEntity GetEntity(int id)
		{
			// Filters on the Id column; the entity is built from whatever DataTable the inherited
			// GetDataTable returns.
			sightareamainEntity entity = new sightareamainEntity(this.GetDataTable(new KeyValuePair<string, object>(sightareamainEntity.FieldId, id)));
            return entity;
		}
		
		#endregion
		
		#region public sightareamainEntity GetEntityByCode(string code)
		
        /// <param name="code">code</param>
        /// <returns>sightareamainEntity</returns>
		public sightareamainEntity GetEntityByCode(string code)
		{
			// Same pattern as GetEntity(int), keyed on the Code column instead.
			sightareamainEntity entity = new sightareamainEntity(this.GetDataTable(new KeyValuePair<string, object>(sightareamainEntity.FieldCode, code)));
            return entity;
		}
		
		#endregion
		
		#region public string AddEntity(sightareamainEntity sightareamainEntity)
		
        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="sightareamainEntity">sightareamainEntity</param>
        /// <returns>主键</returns>
		public string AddEntity(sightareamainEntity sightareamainEntity)
		{
		    // Returned as is unless a sequence value is fetched or the SqlServer/MySql insert
		    // returns one.
		    string identityId = string.Empty;

			// Null or 0 counts as no sort order, so the next table sequence value is assigned and
			// stored on the passed entity.
			if (sightareamainEntity.SortCode == null || sightareamainEntity.SortCode == 0)
			{
		        sightareamainEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
			}

			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName, sightareamainEntity.FieldId);

			// With Identity off, the caller's Id is inserted directly.
			if (!this.Identity)
			{
				sqlBuilder.SetValue(sightareamainEntity.FieldId, sightareamainEntity.Id);
			}
			else
			{
				// 在返回主键ID,或其它情况下,不支持Oracle,Access的Sequence
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Access))
				{
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(sightareamainEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					}

					if (this.DbHelper.CurrentDbType == CurrentDbType.Access)
					{
						sqlBuilder.SetFormula(sightareamainEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
					}
				}
				else
				{
					// 为了兼容各种数据库
		            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Access))
		            {
		                // A sequence value is fetched only for a null Id; it is parsed to int and
		                // also returned as identityId.
		                if (sightareamainEntity.Id == null)
		                {
		                    if (string.IsNullOrEmpty(identityId))
		                    {
		                        BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
		                        identityId = sequenceManager.GetSequence(this.CurrentTableName);
		                    }

		                    sightareamainEntity.Id = int.Parse(identityId);
		                }

		                // Oracle and Access reach this point with an explicit key. SqlServer and
		                // MySql skip it and rely on the identity column.
		                sqlBuilder.SetValue(sightareamainEntity.FieldId, sightareamainEntity.Id);
		            }
				}
			}

            this.SetEntity(sqlBuilder, sightareamainEntity);


            // User columns are written only when the manager was given a user; the CreateOn and
            // ModifiedOn times use database time either way.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(sightareamainEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(sightareamainEntity.FieldCreateBy, this.UserInfo.RealName);
            }
		    sqlBuilder.SetDBNow(sightareamainEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(sightareamainEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(sightareamainEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
		    sqlBuilder.SetDBNow(sightareamainEntity.FieldModifiedOn);

		    // Only this branch reads the EndInsert result; on other paths it is discarded.
		    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
		    {
		        identityId = sqlBuilder.EndInsert().ToString();
		    }
		    else
		    {
		        sqlBuilder.EndInsert();
		    }

		    return identityId;
		}
		
		#endregion
		
		#region public int UpdateEntity(sightareamainEntity sightareamainEntity)
		
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="sightareamainEntity">sightareamainEntity</param>
        /// <returns>int</returns>
		public int UpdateEntity(sightareamainEntity sightareamainEntity)
		{
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);

            // All eight business columns are overwritten from the entity, including SortCode,
            // which is not regenerated on update.
            this.SetEntity(sqlBuilder, sightareamainEntity);

            // Creation columns are not touched here, so only the modification stamp changes.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(sightareamainEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(sightareamainEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
		    sqlBuilder.SetDBNow(sightareamainEntity.FieldModifiedOn);

			// The update is restricted to the row whose Id matches the entity's Id.
			sqlBuilder.SetWhere(sightareamainEntity.FieldId, sightareamainEntity.Id);

			return sqlBuilder.EndUpdate();
		}
		
		#endregion
		
		#region private void SetEntity(SQLBuilder sqlBuilder, sightareamainEntity sightareamainEntity)
		
        /// <param name="sqlBuilder">sqlBuilder</param>
        /// <param name="sightareamainEntity">sightareamainEntity</param>
		private void SetEntity(SQLBuilder sqlBuilder, sightareamainEntity sightareamainEntity)
		{
			// Used by both AddEntity and UpdateEntity; Id and the audit columns are handled by
			// those callers.
			sqlBuilder.SetValue(sightareamainEntity.FieldCode, sightareamainEntity.Code);
			sqlBuilder.SetValue(sightareamainEntity.FieldName, sightareamainEntity.Name);
			sqlBuilder.SetValue(sightareamainEntity.FieldCodeType, sightareamainEntity.CodeType);
			sqlBuilder.SetValue(sightareamainEntity.FieldSortCode, sightareamainEntity.SortCode);
			sqlBuilder.SetValue(sightareamainEntity.FieldDeletionStateCode, sightareamainEntity.DeletionStateCode);
			sqlBuilder.SetValue(sightareamainEntity.FieldEnabled, sightareamainEntity.Enabled);
			sqlBuilder.SetValue(sightareamainEntity.FieldDescription, sightareamainEntity.Description);
			sqlBuilder.SetValue(sightareamainEntity.FieldParentID, sightareamainEntity.ParentID);
		}
		
		#endregion
		
		#region public int Delete(int id)
		
		/// <summary>
        /// 删除一个实体
		/// </summary>
		/// <param name="id">key</param>
        /// <returns>int</returns>
		public int Delete(int id)
		{
			// Deletes by the Id column through the inherited Delete.
			return this.Delete(new KeyValuePair<string, object>(sightareamainEntity.FieldId, id));
		}
		
		#endregion
        
		#region public string GetUpdateLog(sightareamainEntity newEntity)
		
        /// <summary>
        /// 取得更新日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(sightareamainEntity newEntity)
        {
            // The stored row is fetched by the incoming Id, so an entity without an Id cannot be
            // logged.
            sightareamainEntity oldEntity = this.GetEntity(newEntity.Id.ToString());

            StringBuilder updateLog = new StringBuilder();

            // An empty string is returned when Equals reports the two entities equal.
            if (oldEntity.GetType() == newEntity.GetType() && oldEntity.Equals(newEntity) == false)
            {
                // Each public property goes to BuildUpdateLog with its old value, new value and
                // display name.
                PropertyInfo[] myPropertyInfo = typeof(sightareamainEntity).GetProperties();

                for (int i = 0; i < myPropertyInfo.Length; i++)
                {
                    // 前值
                    object oldValue = myPropertyInfo[i].GetValue(oldEntity, null);
                    // 后值
                    object newValue = myPropertyInfo[i].GetValue(newEntity, null);
                    updateLog.Append(this.BuildUpdateLog(myPropertyInfo[i].Name, newEntity.GetPropertyName(myPropertyInfo[i].Name), oldValue, newValue));
                }
            }

            return updateLog.ToString();
        }
		
		#endregion
		
        #region public string GetUpdateLog(id, parameter) 取得更新时同级不同值的实体差异
        /// <summary>
        /// 取得更新时同级不同值的实体差异
        /// </summary>
        /// <param name="parameter">parameter</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            sightareamainEntity entity = new sightareamainEntity();

            // Reads the current value through the inherited GetProperty; the blank entity is used
            // only for GetPropertyName.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;

            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion
        
        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) 取得更新时同级不同值的实体差异
        /// <summary>
        /// 取得更新时同级不同值的实体差异
        /// </summary>
        /// <param name="parameters">parameters</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            sightareamainEntity oldEntity = this.GetEntity(id);

            StringBuilder updateLog = new StringBuilder();

            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys must match .NET property names, because the value is read by reflection
                // rather than by column lookup.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }

            return updateLog.ToString();
        }
        #endregion
        
    }
}
