/*
 * Maps m3detailEntity objects to rows in their table through the BaseManager state that the
 * constructors set. Add and Update forward to AddEntity and UpdateEntity, which open SQLBuilder
 * statements, let SetEntity supply the business columns and stamp audit fields. Reads build an
 * entity from a DataTable queried on Id or Code. The GetUpdateLog overloads read stored values
 * before comparing them with new values, and concatenate the inherited BuildUpdateLog output.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	///  数据表管理
	/// </summary>
	public class m3detailManager : BaseManager, IBaseManager
	{
		#region 构造函数

		/// <summary>
		/// Base constructor reached through this(): it uses the entity type's table name and sets
		/// Id as the primary key.
		/// </summary>
		public m3detailManager()
		{
            base.CurrentTableName = m3detailEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// Does not chain to this(), so only the table is set; PrimaryKey, DbHelper and UserInfo
        /// remain unassigned here.
        /// </summary>
        public m3detailManager(string tableName)
        {
            base.CurrentTableName = tableName;
        }
		
		/// <summary>
		/// 构造函数
		/// </summary> 
		/// <param name="dbHelper"></param>
		public m3detailManager(IDbHelper dbHelper)
			:this()
		{
			DbHelper = dbHelper;
		}
		
		/// <summary>
		/// 构造函数
		/// </summary> 
		/// <param name="userInfo"></param>
		public m3detailManager(BaseUserInfo userInfo)
			:this()
		{
			UserInfo = userInfo;
		}
	
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper"></param>
		/// <param name="userInfo"></param>
		public m3detailManager(IDbHelper dbHelper, BaseUserInfo userInfo)
			: this(dbHelper)
		{
			UserInfo = userInfo;
		}

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo"></param>
        /// <param name="tableName"></param>
        public m3detailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Overrides the default table after the chain has run, leaving PrimaryKey as Id. The
            // sequence names in AddEntity follow the new table.
            base.CurrentTableName = tableName;
        }
	
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper"></param>
		/// <param name="userInfo"></param>
		/// <param name="dtOptionInfo"></param>
		public m3detailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
			: this(dbHelper,userInfo)
		{
			// Kept on the inherited dtOptionInfo field; no method here reads it.
			this.dtOptionInfo = dtOptionInfo;
		}

        #endregion

        #region 新增

        /// <summary>
        /// 新增
        /// </summary> 
        /// <param name="m3detailEntity"></param>
		/// <returns></returns>
		public string Add(m3detailEntity m3detailEntity)
		{
			return AddEntity(m3detailEntity);
		}
		
		/// <summary>
		/// 新增
		/// </summary> 
		/// <param name="m3detailEntity"></param>
		/// <param name="identity"></param>
		/// <param name="returnId"></param>
		/// <returns></returns>
        public string Add(m3detailEntity m3detailEntity, bool identity, bool returnId)
		{
			// The flags persist on the manager, so they also govern later calls to the
			// one-argument Add.
			Identity = identity;
			ReturnId = returnId;
			return AddEntity(m3detailEntity);
		}

		#endregion
		
		#region 修改
		
		/// <summary>
		/// 修改
		/// </summary> 
        /// <param name="m3detailEntity"></param>
		/// <returns></returns>
		public int Update(m3detailEntity m3detailEntity)
		{
			return UpdateEntity(m3detailEntity);
		}

        #endregion

        #region 实体

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public m3detailEntity GetEntity(string id)
        {
            // int.Parse throws for null or non-numeric text.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public m3detailEntity GetEntity(int id)
        {
            // The local variable shares the type's name; C# resolves m3detailEntity.FieldId to the
            // type's member when that member is static, so the Id column name is used as the
            // filter key.
            m3detailEntity m3detailEntity = new m3detailEntity(GetDataTable(new KeyValuePair<string, object>(m3detailEntity.FieldId, id), 0, null));
            return m3detailEntity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public m3detailEntity GetEntityByCode(string code)
        {
            // Same pattern, filtering on the Code column instead of Id.
            m3detailEntity m3detailEntity = new m3detailEntity(GetDataTable(new KeyValuePair<string, object>(m3detailEntity.FieldCode, code), 0, null));
            return m3detailEntity;
        }

		/// <summary>
		/// 新增
		/// </summary>
		/// <param name="m3detailEntity"></param>
		/// <returns></returns>
		public string AddEntity(m3detailEntity m3detailEntity)
		{
			// Return value; it stays empty except after an Oracle/DB2 sequence fetch or a SQL
			// Server/Access EndInsert.
			String maxId = string.Empty;
            // Null or zero SortCode is replaced with a sequence value before the columns are
            // written, so the insert stores the generated value.
            if(m3detailEntity.SortCode == null || (m3detailEntity.SortCode != null && m3detailEntity.SortCode ==0))
            {
                m3detailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			// Inside this method the parameter name also names the type, so m3detailEntity.FieldId
			// reads the column-name member, while m3detailEntity.Id below reads the instance.
			sqlBuilder.BeginInsert(CurrentTableName, m3detailEntity.FieldId);
			// The caller's Id is inserted untouched and the method returns an empty string.
			if (!Identity)//非自增长，自行输入ID
			{
				sqlBuilder.SetValue(m3detailEntity.FieldId, m3detailEntity.Id);
			}
			else//自动增加
			{
				// Oracle and DB2 without a returned Id put the sequence draw into the INSERT
				// itself.
				if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))//是oracle或DB2并且不返回Id
				{
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For a table named abc the Id expression becomes SEQ_ABC.NEXTVAL.
                        sqlBuilder.SetFormula(m3detailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
					if (DbHelper.CurrentDbType == CurrentDbType.DB2)
					{
						// DB2 wording of the same draw, NEXT VALUE FOR SEQ_ABC.
						sqlBuilder.SetFormula(m3detailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else//其他数据库
				{
					// On databases other than Oracle and DB2 this branch writes no Id, leaving the
					// column to the database.
					if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
					{
						// A non-null Id on the entity is kept and maxId stays empty; a null Id is
						// replaced with a BaseSequenceManager value.
						if (m3detailEntity.Id == null)
						{
                            if (string.IsNullOrEmpty(maxId))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                maxId = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // The caller's entity receives the new key, and int.Parse throws if
                            // the sequence text is not an integer.
                            m3detailEntity.Id = int.Parse(maxId);
						}
						sqlBuilder.SetValue(m3detailEntity.FieldId, m3detailEntity.Id);
					}
				}
			}
			SetEntity(sqlBuilder, m3detailEntity);
			// Creator columns are skipped without a user, but the creation timestamp below is set
			// regardless.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(m3detailEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(m3detailEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(m3detailEntity.FieldCreateOn);
			// A new row records the same user as both creator and modifier.
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(m3detailEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(m3detailEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(m3detailEntity.FieldModifiedOn);
			
			// Only SQL Server and Access with Identity on keep the EndInsert result as the
			// returned key.
			if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))//非Oracle
			{
				maxId = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			return maxId;
		}
		
		/// <summary>
		/// 更新
		/// </summary>
		/// <param name="m3detailEntity"></param>
		/// <returns></returns>
		public int UpdateEntity(m3detailEntity m3detailEntity)
		{
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			// All SetEntity columns are rewritten from the entity, including SortCode as it
			// stands; no new value is generated on update.
			SetEntity(sqlBuilder, m3detailEntity);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(m3detailEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(m3detailEntity.FieldModifiedBy, UserInfo.RealName);
			}
			// Creator columns are not part of the update, so the creation data stays as inserted.
			sqlBuilder.SetDBNow(m3detailEntity.FieldModifiedOn);
			// Targets the row by Id only, and EndUpdate's integer is returned unchanged.
			sqlBuilder.SetWhere(m3detailEntity.FieldId, m3detailEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		
		/// <summary>
		/// 实体赋值
		/// </summary>
		/// <param name="sqlBuilder"></param>
		/// <param name="m3detailEntity"></param>
		private void SetEntity(SQLBuilder sqlBuilder, m3detailEntity m3detailEntity)
		{
			// Column list shared by insert and update, so the two always write the same business
			// fields.
			sqlBuilder.SetValue(m3detailEntity.FieldCode, m3detailEntity.Code);
			sqlBuilder.SetValue(m3detailEntity.FieldName, m3detailEntity.Name);
			sqlBuilder.SetValue(m3detailEntity.FieldSuperID, m3detailEntity.SuperID);
			sqlBuilder.SetValue(m3detailEntity.FieldCardno, m3detailEntity.Cardno);
			sqlBuilder.SetValue(m3detailEntity.FieldCardType, m3detailEntity.CardType);
			sqlBuilder.SetValue(m3detailEntity.FieldDt, m3detailEntity.Dt);
			sqlBuilder.SetValue(m3detailEntity.FieldM_inuser, m3detailEntity.M_inuser);
			sqlBuilder.SetValue(m3detailEntity.FieldM_outuser, m3detailEntity.M_outuser);
            sqlBuilder.SetValue(m3detailEntity.FieldSortCode, m3detailEntity.SortCode);
            sqlBuilder.SetValue(m3detailEntity.FieldDeletionStateCode, m3detailEntity.DeletionStateCode);
            sqlBuilder.SetValue(m3detailEntity.FieldEnabled, m3detailEntity.Enabled);
            sqlBuilder.SetValue(m3detailEntity.FieldDescription, m3detailEntity.Description);
            sqlBuilder.SetValue(m3detailEntity.FieldMediumType, m3detailEntity.MediumType);
		}

		#endregion

        /// <summary>
        /// 作废
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // A one-element Id condition handed to the inherited Delete.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(m3detailEntity.FieldId, id) });
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="newEntity">新修改实体</param>
        /// <returns>返回字符串</returns>
        public string GetUpdateLog(m3detailEntity newEntity)
        {
            // Reloads the stored row by Id. A null Id becomes an empty string, which int.Parse
            // rejects.
            m3detailEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strUpdateLog = new StringBuilder();
            // The property walk happens only when the types match and Equals reports a difference;
            // otherwise the log is empty.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                //取得类中所有属性
                PropertyInfo[] oldEntityPropertyNames = typeof(m3detailEntity).GetProperties();
                object objOldValue = null;
                object objNewValue = null;
                for (int i = 0; i < oldEntityPropertyNames.Length; i++)
                {
                    objOldValue = oldEntityPropertyNames[i].GetValue(oldEntity, null);
                    objNewValue = oldEntityPropertyNames[i].GetValue(newEntity, null);
                    // One BuildUpdateLog fragment per public property, built from the name, the
                    // display name and the old and new values, joined in GetProperties order.
                    strUpdateLog.Append(BuildUpdateLog(oldEntityPropertyNames[i].Name, newEntity.GetPropertyName(oldEntityPropertyNames[i].Name), objOldValue, objNewValue));
                }
            }
            return strUpdateLog.ToString();
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // Supplies only the display name for the key; its own values are unused.
            m3detailEntity newm3detailEntity = new m3detailEntity();
            // The key doubles as the column name read by GetProperty and the property name for
            // GetPropertyName.
            Object oldValue = GetProperty(id, parameter.Key);
            Object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newm3detailEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            m3detailEntity oldEntity = GetEntity(id);
            StringBuilder strUpdateLog = new StringBuilder();
            Object oldValue;
            Object newValue;
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The key must name a public property exactly, or GetProperty returns null and
                // GetValue throws.
                oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                newValue = parameter.Value;
                strUpdateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // An empty parameter list still loads the entity, then returns an empty string.
            return strUpdateLog.ToString();
        }
	}
}
