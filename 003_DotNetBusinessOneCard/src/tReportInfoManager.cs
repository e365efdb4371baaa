/*
 * Reads and writes report rows in one table through the shared BaseManager and SQLBuilder
 * plumbing, keyed by an integer Id. Add and Update hand off to AddEntity and UpdateEntity. These
 * pick a key strategy from Identity, ReturnId and the database type, fill the business columns
 * through SetEntity and stamp audit columns from UserInfo and the database clock. Reads filter
 * GetDataTable on the Id or Code column, and the GetUpdateLog overloads compare stored values with
 * new ones to build change text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 报表存储
	/// </summary>
	public class tReportInfoManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// Binds the manager to the entity's table, with "Id" as the key column and the entity's
		/// identity flag; the DbHelper and UserInfo constructors chain through here.
		/// </summary>
		public tReportInfoManager()
        {
			CurrentTableName = tReportInfoEntity.TableName;
			PrimaryKey = "Id";
			Identity = tReportInfoEntity.keyIsIdentity;
		}

        /// <summary>
        /// Same settings as the default constructor but for another table; DbHelper and UserInfo
        /// must be assigned before database calls or audit stamping.
        /// </summary>
        public tReportInfoManager(string tableName)
        {
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tReportInfoEntity.keyIsIdentity;
        }

		public tReportInfoManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper;
		}

        public tReportInfoManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

		public tReportInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// Chains through the DbHelper/UserInfo constructor, which sets the entity's own table
        /// name, and then replaces it with tableName.
        /// </summary>
        public tReportInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			this.CurrentTableName = tableName;
        }

        public tReportInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
		#endregion

		#region 添加操作Add
        /// <summary>
		/// 添加操作
		/// </summary>
		public string Add(tReportInfoEntity tReportInfoEntity)
        {            
			return AddEntity(tReportInfoEntity);
		}

		/// <summary>
		/// 添加操作
		/// </summary>
		public string Add(tReportInfoEntity tReportInfoEntity, bool identity, bool returnId)
		{
			// These flags stay on the manager and decide which key branch AddEntity takes and what
			// the SQLBuilder returns.
			Identity = identity;
			ReturnId = returnId;
			return AddEntity(tReportInfoEntity);
		}
		#endregion

		#region 更新操作Update
        /// <summary>
		/// 更新操作
		/// </summary>
        public int Update(tReportInfoEntity tReportInfoEntity)
		{
			return UpdateEntity(tReportInfoEntity);
		}
		#endregion

		#region 获取实体操作tReportInfoEntity GetEntity(int id)
		/// <summary>
		/// 获取实体操作tReportInfoEntity
		/// </summary>
		public tReportInfoEntity GetEntity(string id)
		{
			// String ids go through int.Parse, so a null or non-numeric id throws; for example
			// "42" loads the row whose Id is 42.
			return GetEntity(int.Parse(id));
		}
		/// <summary>
		/// 获取实体操作tReportInfoEntity
		/// </summary>
		public tReportInfoEntity GetEntity(int id)
		{
			// Fetches rows whose Id column equals id and builds the entity from the resulting
			// DataTable.
			tReportInfoEntity tReportInfoEntity = new tReportInfoEntity(GetDataTable(new KeyValuePair<string, object>(tReportInfoEntity.FieldId, id)));
			return tReportInfoEntity;
		}
		#endregion

		#region 按编号查询记录
		public tReportInfoEntity GetEntityByCode(string code)
		{
			// Same lookup as GetEntity, but filtered on the Code column.
			tReportInfoEntity tReportInfoEntity = new tReportInfoEntity(GetDataTable(new KeyValuePair<string, object>(tReportInfoEntity.FieldCode, code)));
			return tReportInfoEntity;
		}
		#endregion

		#region 添加实体AddEntity(tReportInfoEntity tReportInfoEntity)
		/// <summary>
		/// 添加实体操作
		/// </summary>
		public string AddEntity(tReportInfoEntity tReportInfoEntity)
		{
            // Stays empty unless a key comes from the sequence manager or from an identity insert
            // below, so an insert with a caller-supplied Id returns an empty string.
            string id = string.Empty;
            //如果当前表未设置排序号则自动序列号
            if (tReportInfoEntity.SortCode == null || tReportInfoEntity.SortCode == 0)
            {
                // A SortCode of null or 0 counts as unset and is replaced by BaseClass.GetSequence
                // for the current table name; any other value is kept.
                tReportInfoEntity.SortCode = BaseClass.GetSequence(base.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tReportInfoEntity.FieldId);
            // Without identity, the entity's Id is inserted as given and nothing is generated
            // here, so the caller must set it.
            if (!Identity)
            {
				sqlBuilder.SetValue(tReportInfoEntity.FieldId, tReportInfoEntity.Id);
			}
			else
			{
				// With identity on Oracle or DB2 and no id to return, the key comes from a
				// sequence named SEQ_ plus the upper-cased table name inside the SQL itself; table
				// abc gives SEQ_ABC.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_ABC on DB2.
				if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
				{
					if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
					{
				        sqlBuilder.SetFormula(tReportInfoEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
					}
					if (DbHelper.CurrentDbType == CurrentDbType.DB2)
					{
						sqlBuilder.SetFormula(tReportInfoEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
					}
				}
				else
				{
                    // With ReturnId on Oracle or DB2, a missing Id is taken from
                    // BaseSequenceManager before the insert, so the key is known in advance and
                    // can be returned; an Id already set is written as it is.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
					{
						if (tReportInfoEntity.Id == null)
						{
                            if (string.IsNullOrEmpty(id))
                            {
                                DotNet.Business.BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                id = sequenceManager.GetSequence(CurrentTableName);
                            }
							// int.Parse throws if the sequence value is not a whole number within
							// int range.
							tReportInfoEntity.Id = int.Parse(id);
						}
						sqlBuilder.SetValue(tReportInfoEntity.FieldId, tReportInfoEntity.Id);
					}
				}
			}
			// 设置更新的字段
			SetEntity(sqlBuilder, tReportInfoEntity);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tReportInfoEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(tReportInfoEntity.FieldCreateBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tReportInfoEntity.FieldCreateOn);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tReportInfoEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tReportInfoEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tReportInfoEntity.FieldModifiedOn);

			// On SQL Server and MySQL with identity, the database generates the key and
			// EndInsert's result becomes the returned string; every other case returns the id
			// fetched above, or an empty string.
			if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
			{
                id = sqlBuilder.EndInsert().ToString();
            }
			else
			{
				sqlBuilder.EndInsert();
			}
            return id;
		}
		#endregion

		#region 带事务的修改操作UpdateEntity(tReportInfoEntity tReportInfoEntity)
		/// <summary>
		/// 修改操作
		/// </summary>
		public int UpdateEntity(tReportInfoEntity tReportInfoEntity)
		{
			// Builds an UPDATE that rewrites every SetEntity column plus the modify audit columns,
			// leaving creator and creation time untouched.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			SetEntity(sqlBuilder, tReportInfoEntity);
			if (UserInfo != null)
			{
				sqlBuilder.SetValue(tReportInfoEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(tReportInfoEntity.FieldModifiedBy, UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(tReportInfoEntity.FieldModifiedOn);
			// Matches only the entity's Id, so it must hold the key of an existing row;
			// EndUpdate's result is passed back unchanged.
			sqlBuilder.SetWhere(tReportInfoEntity.FieldId, tReportInfoEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// Insert and update both call this, so they write the same business columns; Updatetime is
		/// written from the entity and is separate from the ModifiedOn column the callers stamp
		/// with the database time.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tReportInfoEntity tReportInfoEntity)
		{
			sqlBuilder.SetValue(tReportInfoEntity.FieldCode, tReportInfoEntity.Code);
			sqlBuilder.SetValue(tReportInfoEntity.FieldName, tReportInfoEntity.Name);
			sqlBuilder.SetValue(tReportInfoEntity.FieldFType, tReportInfoEntity.FType);
			sqlBuilder.SetValue(tReportInfoEntity.FieldFView, tReportInfoEntity.FView);
			sqlBuilder.SetValue(tReportInfoEntity.FieldFSQL, tReportInfoEntity.FSQL);
			sqlBuilder.SetValue(tReportInfoEntity.FieldFDetailSql, tReportInfoEntity.FDetailSql);
			sqlBuilder.SetValue(tReportInfoEntity.FieldVariables, tReportInfoEntity.Variables);
			sqlBuilder.SetValue(tReportInfoEntity.FieldIsShow, tReportInfoEntity.IsShow);
			sqlBuilder.SetValue(tReportInfoEntity.FieldUpdatetime, tReportInfoEntity.Updatetime);
			sqlBuilder.SetValue(tReportInfoEntity.FieldIsuse, tReportInfoEntity.Isuse);
			sqlBuilder.SetValue(tReportInfoEntity.FieldFReport, tReportInfoEntity.FReport);
			sqlBuilder.SetValue(tReportInfoEntity.FieldFSort, tReportInfoEntity.FSort);
			sqlBuilder.SetValue(tReportInfoEntity.FieldFSys, tReportInfoEntity.FSys);
			sqlBuilder.SetValue(tReportInfoEntity.FieldSortCode, tReportInfoEntity.SortCode);
			sqlBuilder.SetValue(tReportInfoEntity.FieldEnabled, tReportInfoEntity.Enabled);
			sqlBuilder.SetValue(tReportInfoEntity.FieldDeletionStateCode, tReportInfoEntity.DeletionStateCode);
			sqlBuilder.SetValue(tReportInfoEntity.FieldDescription, tReportInfoEntity.Description);
			sqlBuilder.SetValue(tReportInfoEntity.FieldParentCode, tReportInfoEntity.ParentCode);
			sqlBuilder.SetValue(tReportInfoEntity.FieldIsdefault, tReportInfoEntity.Isdefault);
			sqlBuilder.SetValue(tReportInfoEntity.FieldPrinterNM, tReportInfoEntity.PrinterNM);
			sqlBuilder.SetValue(tReportInfoEntity.FieldAutoPrint, tReportInfoEntity.AutoPrint);
			sqlBuilder.SetValue(tReportInfoEntity.FieldAddTimesPrint, tReportInfoEntity.AddTimesPrint);
			sqlBuilder.SetValue(tReportInfoEntity.FieldBackTicketPrint, tReportInfoEntity.BackTicketPrint);
			sqlBuilder.SetValue(tReportInfoEntity.FieldVarList, tReportInfoEntity.VarList);
			sqlBuilder.SetValue(tReportInfoEntity.FieldIVersion, tReportInfoEntity.IVersion);
        }
		#endregion

		#region 删除操作Delete(int id)
		/// <summary>
		/// 删除操作
		/// </summary>
		public int Delete(int id)
		{
			// Deletes through the base key/value Delete, matching the integer Id column.
			return Delete(new KeyValuePair<string, object>(tReportInfoEntity.FieldId, id));
		}
		#endregion

		#region 获取更新日志GetUpdateLog
		/// <summary>
		/// 获取更新日志
		/// </summary>
		public string GetUpdateLog(tReportInfoEntity newEntity)
		{
			// The Id is turned into a string and parsed back by GetEntity(string), so newEntity
			// must carry an Id that int.Parse accepts.
			tReportInfoEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder stringBuilder = new StringBuilder();
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				// Every public property of the entity type is passed to BuildUpdateLog with its
				// display name and its old and new values, and the pieces are joined in reflection
				// order.
				PropertyInfo[] property = typeof(tReportInfoEntity).GetProperties();
				for (int i = 0; i < property.Length; i++)
				{
					object oldValue = property[i].GetValue(oldEntity, null);
					object newValue = property[i].GetValue(newEntity, null);
					stringBuilder.Append(BuildUpdateLog(property[i].Name, newEntity.GetPropertyName(property[i].Name), oldValue, newValue));
				}
			}
			return stringBuilder.ToString();
		}

		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			tReportInfoEntity tReportInfoEntity = new tReportInfoEntity();
			// Reads the stored value of that one column with GetProperty; the blank entity above
			// serves only to look up the display name.
			object oldValue = GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			return BuildUpdateLog(parameter.Key, tReportInfoEntity.GetPropertyName(parameter.Key), oldValue, newValue);
		}

		public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			// Loads the row once via int.Parse of id. Each key must equal a public property name,
			// because an unknown key makes Type.GetProperty return null and the GetValue call
			// throw.
			tReportInfoEntity oldEntity = GetEntity(id);
			StringBuilder stringBuilder = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
				object newValue = parameter.Value;
				stringBuilder.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return stringBuilder.ToString();
		}
		#endregion
	}
}
