/*
 * Reads and writes rows of the activity table through BaseManager, keyed by a string Id.
 * Constructors set the table name, the Id primary key and the Identity flag from
 * tActivityEntity.keyIsIdentity, and the dbHelper and userInfo variants chain to the parameterless
 * one. Add and Update forward to AddEntity and UpdateEntity, which build an insert or update with
 * SQLBuilder, fill the data columns through the shared SetEntity, add audit columns and run the
 * statement. The GetUpdateLog overloads compare the stored row with new values and join
 * BuildUpdateLog fragments into one string.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace DotNet.Business.OneCard
{
    using System.Reflection;
    using System.Text;

    public class tActivityManager : BaseManager, IBaseManager
    {
        public tActivityManager()
        {
            base.CurrentTableName = tActivityEntity.TableName;
			PrimaryKey = "Id";
            Identity = tActivityEntity.keyIsIdentity;
        }

        /// <summary>
        /// 自定义数据库表名
        /// </summary>
        /// <param name="tableName">数据库中真实存在的表名</param>
        public tActivityManager(string tableName)
        {
            // Does not chain to the parameterless constructor, so DbHelper and UserInfo stay
            // unset; only the table, key and Identity are assigned.
            base.CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tActivityEntity.keyIsIdentity;
        }

        public tActivityManager(IDbHelper dbHelper)
            : this()
        {
            base.DbHelper = dbHelper;
        }

        public tActivityManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        public tActivityManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 自定义数据库表名
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo"></param> 
        /// <param name="tableName">数据库中真实存在的表名</param>
        public tActivityManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Replaces the default table set by the chained constructors, keeping the key and
            // Identity settings.
            base.CurrentTableName = tableName;
        }

        public tActivityManager(IDbHelper dbHelper, BaseUserInfo userInfo, System.Data.DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #region 对象方式

        /// <summary>
        /// 增加并返回主键
        /// </summary>
        public String Add(tActivityEntity tActivityEntity)
        {
            return this.AddEntity(tActivityEntity);
        }

        /// <summary>
        /// 增加并返回主键
        /// <param name="identity">是否获取自动编号（主键为identity时使用）</param>
        /// <param name="returnId">是否返回ID，或都返回是否成功</param>
        /// </summary>
        public String Add(tActivityEntity tActivityEntity, Boolean identity, Boolean returnId)
        {
            // These flags remain on the manager for later calls, but AddEntity resets Identity to
            // false before it chooses the key.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tActivityEntity);
        }
        /// <summary>
        /// 更新
        /// </summary>
        public int Update(tActivityEntity tActivityEntity)
        {
            return this.UpdateEntity(tActivityEntity);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        public tActivityEntity GetEntity(string id)
        {
            // The id string is used directly as the Id condition, with no parsing.
            tActivityEntity entity = new tActivityEntity(base.GetDataTable(new KeyValuePair<string, object>(tActivityEntity.FieldId, id)));
            return entity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code"></param>
        public tActivityEntity GetEntityByCode(string code)
        {
            // Same lookup on the Code column; nothing here checks that Code is unique.
            tActivityEntity entity = new tActivityEntity(base.GetDataTable(new KeyValuePair<string, object>(tActivityEntity.FieldCode, code)));
            return entity;
        }

        /// <summary>
        /// 增加数据记录
        /// </summary>
        /// <param name="tActivityEntity">tActivity实体</param>
        /// <returns>主键</returns>
		public string AddEntity(tActivityEntity tActivityEntity)
		{
			string result = string.Empty;
			// Identity is reset before the key is chosen, so each insert here takes the
			// non-identity path below and leaves Identity false on the manager afterwards.
			this.Identity = false;

			#region 字段赋值

			// 排序号
			if ( tActivityEntity.SortCode == null || tActivityEntity.SortCode == 0  )
			{
				// A missing or zero sort code is replaced by the table's next BaseClass sequence
				// value before SetEntity writes it.
				tActivityEntity.SortCode = BaseClass.GetSequence( CurrentTableName );
			}

			#endregion

			// 设置主键
			if (tActivityEntity.Id != null)
			{
				// A non-null Id is kept as the value to return.
				result = tActivityEntity.Id.ToString();
			}
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName,tActivityEntity.FieldId);
			if (!this.Identity)
			{
				// A null or empty Id gets a new GUID, which is stored on the entity and returned;
				// e.g. Id "" first sets result to "" and is then replaced by the GUID.
				if (string.IsNullOrEmpty(tActivityEntity.Id))
				{
					result = BaseBusinessLogic.NewGuid();
					tActivityEntity.Id = result;
				}
				sqlBuilder.SetValue(tActivityEntity.FieldId, tActivityEntity.Id);
			}
			else
			{
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
				{
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
						sqlBuilder.SetFormula(tActivityEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
					{
						sqlBuilder.SetFormula(tActivityEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
					if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
					{
						if (string.IsNullOrEmpty(tActivityEntity.Id))
						{
							if (string.IsNullOrEmpty(result))
							{
								BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								result = baseSequenceManager.GetSequence(CurrentTableName);
							}
							tActivityEntity.Id = result;
						}
						sqlBuilder.SetValue(tActivityEntity.FieldId, tActivityEntity.Id);
					}
				}
			}
			// Must follow BeginInsert, since SetEntity adds columns to the statement already
			// opened.
			this.SetEntity(sqlBuilder, tActivityEntity);											
		
			// Creator columns are filled only when a user is known; CreateOn and ModifiedOn always
			// use the database clock.
			if (this.UserInfo != null)
			{
			    sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldCreateUserId, UserInfo.Id);
			    sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tActivityEntity.FieldCreateOn);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tActivityEntity.FieldModifiedOn);
			
			// With Identity false, the else branch runs, so the method returns the entity's Id or
			// the new GUID, not the value from EndInsert.
			if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
				result = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			return result;
		}
		/// <summary>
		/// 更新表记录
		/// </summary>
        /// <param name="tActivityEntity">tActivity实体</param>
		/// <returns>返回更新成功条数</returns>
		public int UpdateEntity(tActivityEntity tActivityEntity)
		{
		    // Only the SetEntity columns and the Modified columns are written, so the Create
		    // columns keep their inserted values.
		    SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			this.SetEntity(sqlBuilder, tActivityEntity);
			if (this.UserInfo != null)
			{
			    sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldModifiedUserId, UserInfo.Id);
			    sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(DotNet.Business.OneCard.tActivityEntity.FieldModifiedOn);
			// The row is matched on Id alone, and the integer from EndUpdate is returned.
			sqlBuilder.SetWhere(DotNet.Business.OneCard.tActivityEntity.FieldId, tActivityEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		/// <summary>
		/// Shared by insert and update, so a column added here is written by both; Id and the audit
		/// columns are set by the callers.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tActivityEntity tActivityEntity)
		{			
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldName, tActivityEntity.Name);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldCode, tActivityEntity.Code);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldPeopleID, tActivityEntity.PeopleID);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldActivityType, tActivityEntity.ActivityType);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldIsForever, tActivityEntity.IsForever);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldBdate, tActivityEntity.Bdate);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldEdate, tActivityEntity.Edate);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldEnabled, tActivityEntity.Enabled);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldDeletionStateCode, tActivityEntity.DeletionStateCode);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldSortCode, tActivityEntity.SortCode);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldDescription, tActivityEntity.Description);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivityEntity.FieldPicID, tActivityEntity.PicID);
		}        
		#region 删除记录
        /// <summary>
        /// 删除表记录
        /// </summary>
        /// <param name="id">记录id</param>
        public int Delete(string id)
        {
            // Passes an Id condition to the base Delete and returns its result.
            return this.Delete(new KeyValuePair<string, object>(tActivityEntity.FieldId, id));
        }
        #endregion 删除记录


        // 记录更新日志
        public string GetUpdateLog(tActivityEntity newEntity)
        {
            // newEntity.Id must be non-null, since ToString is called on it; the stored row is
            // then loaded by that string.
            tActivityEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // A log is built only when a stored row exists, both objects are the same type and
            // Equals reports them different; otherwise the result is empty.
            if (oldEntity != null && oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] allPropertyInfo = typeof(tActivityEntity).GetProperties(); // 得到实体的所有属性
                // 对每一个属性比较
                for (int idx = 0; idx < allPropertyInfo.Length; idx++)
                {
                    object oldObj = allPropertyInfo[idx].GetValue(oldEntity, null);
                    object newObj = allPropertyInfo[idx].GetValue(newEntity, null);
                    updateLog.Append(this.BuildUpdateLog(allPropertyInfo[idx].Name, newEntity.GetPropertyName(allPropertyInfo[idx].Name), oldObj, newObj));
                }
            }
            return updateLog.ToString();
        }

        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // Created only to look up the display name; the old value comes from GetProperty
            // reading the stored column for this id.
            tActivityEntity entity = new tActivityEntity();
            // 得到要修改对象之前的具体值
            object oldObj = this.GetProperty(id, parameter.Key);
            // 得到最新要修改的值，也就是参数传进来的值
            object newObj = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldObj, newObj);
        }

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Keys must match the entity's property names exactly, since an unknown name makes
            // GetProperty return null and the GetValue call then throws.
            tActivityEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // 得到要修改对象之前的具体值
                object oldObj = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                // 得到最新要修改的值，也就是参数传进来的值
                object newObj = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObj, newObj));
            }
            return updateLog.ToString();
        }
        #endregion 对象方式

    }
}
