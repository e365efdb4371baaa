/*
 * Persists role data-permission rows that carry a role id, a report code and an area id, using the
 * shared BaseManager machinery. The Identity flag starts from
 * tRoleDataInMenDianEntity.keyIsIdentity, and the three-argument Add can override it per instance.
 * AddEntity then picks a key strategy from Identity, ReturnId and the database type before
 * stamping creator and modifier columns. SetEntity feeds one column list to both insert and
 * update, while GetEntity, GetEntityByCode and Delete work by Id or Code. The GetUpdateLog
 * overloads pair stored values with new ones for BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Linq;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using System.ServiceModel;


namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 角色数据权限
    /// </summary>
    public class tRoleDataInMenDianManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Seeds the table name, the "Id" key and the Identity default from the entity. Every
        /// constructor except the table-name one passes through here first.
        /// </summary>
        public tRoleDataInMenDianManager()
        {
            CurrentTableName = tRoleDataInMenDianEntity.TableName;
            PrimaryKey = "Id";
            Identity = tRoleDataInMenDianEntity.keyIsIdentity;
        }

				/// <summary>
				/// Repeats the key and Identity defaults because it does not chain to the
				/// parameterless constructor; DbHelper and UserInfo stay unset.
				/// </summary>
				public tRoleDataInMenDianManager(string tableName)
		{
			CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tRoleDataInMenDianEntity.keyIsIdentity;
        }

        public tRoleDataInMenDianManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }

        public tRoleDataInMenDianManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

        public tRoleDataInMenDianManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }		
		/// <param name="tableName">表名</param>
		public tRoleDataInMenDianManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
			// Applied last in the chain, so it replaces the entity's table name while the
			// keyIsIdentity default remains.
			CurrentTableName = tableName;
        }
        #endregion

        #region public tRoleDataInMenDianManager(IDbHelper dbHelper,BaseUserInfo userInfo, DataTable dtOptionInfo)
        public tRoleDataInMenDianManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored in an inherited field once the chained constructors have set helper and user.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion
        #region 获取单一对象的方法

        public string Add(tRoleDataInMenDianEntity tRoleDataInMenDianEntity)
        {
            return AddEntity(tRoleDataInMenDianEntity);
        }

        /// <summary>
        /// Replaces the keyIsIdentity default for this instance; the new flags remain for any later
        /// Add or AddEntity call.
        /// </summary>
        public string Add(tRoleDataInMenDianEntity tRoleDataInMenDianEntity, bool identity, bool returnId)
        {
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tRoleDataInMenDianEntity);
        }

        public int Update(tRoleDataInMenDianEntity tRoleDataInMenDianEntity)
        {
            return UpdateEntity(tRoleDataInMenDianEntity);
        }

		/// <summary>
		///获取指定编号的对象
		/// </summary>
		/// <param name="Id">id</param>
		public tRoleDataInMenDianEntity GetEntity(string id)
		{
			// Throws FormatException or ArgumentNullException on a non-numeric or null id string
			// before any query runs.
			return GetEntity(int.Parse(id));
		}

        /// <summary>
		///获取指定编号的对象
		/// </summary>
		/// <param name="Id">id</param>
		public tRoleDataInMenDianEntity GetEntity(int id)
        {
            // Filters on Id and passes the resulting DataTable unchanged to the entity
            // constructor.
            tRoleDataInMenDianEntity tRoleDataInMenDianEntity = new tRoleDataInMenDianEntity(GetDataTable(new KeyValuePair<string, object>(tRoleDataInMenDianEntity.FieldId, id)));
            return tRoleDataInMenDianEntity;
        }

		/// <param name="code">编码</param>
		public tRoleDataInMenDianEntity GetEntityByCode(string code)
		{
			// The same lookup keyed on the Code column.
			tRoleDataInMenDianEntity tRoleDataInMenDianEntity = new tRoleDataInMenDianEntity(GetDataTable(new KeyValuePair<string, object>(tRoleDataInMenDianEntity.FieldCode, code)));
			return tRoleDataInMenDianEntity;
		}

		#endregion

		#region 扩展方法
		/// <summary>
		///增加对象
		/// </summary>
		/// <param name="tRoleDataInMenDianEntity">对象</param>
		/// <returns>返回ID, 如果ID=""或ID=null则操作失败</returns>
		public string AddEntity(tRoleDataInMenDianEntity tRoleDataInMenDianEntity)
		{
			// Returned as the new key, but filled only on the sequence path for Oracle or SQL
			// Server or from EndInsert on Access or MySQL; other inserts return an empty string.
			string identity = string.Empty;
            //排序号默认放到当前表的最大值
            if (tRoleDataInMenDianEntity.SortCode == null || tRoleDataInMenDianEntity.SortCode == 0)
            {
                // Zero is treated like null, so an entity built with SortCode 0 is given the next
                // value from BaseClass.GetSequence.
                tRoleDataInMenDianEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tRoleDataInMenDianEntity.FieldId);

            // A non-identity key is copied from the entity's Id.
            if (!Identity)//非自动增长
            {
                sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldId, tRoleDataInMenDianEntity.Id);
            }
            else
            {
                // Without ReturnId, Oracle and SQL Server evaluate the sequence inside the INSERT.
                // For a table named tRoleDataInMenDian this is SEQ_TROLEDATAINMENDIAN.NEXTVAL or
                // NEXT VALUE FOR SEQ_TROLEDATAINMENDIAN, and no key is returned.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRoleDataInMenDianEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tRoleDataInMenDianEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Always true on this branch, which is reached when ReturnId is set or the
                    // database type is some other kind.
                    if (Identity)
                    {
                        if (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                        {
                            // Only an entity without an Id draws a number from
                            // BaseSequenceManager; that number is both written and returned.
                            if (tRoleDataInMenDianEntity.Id == null)
                            {
                                if (string.IsNullOrEmpty(identity))
                                {
                                    BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                    identity = baseSequenceManager.GetSequence(CurrentTableName);
                                }
                                // int.Parse throws if the sequence manager hands back text that is
                                // not an integer.
                                tRoleDataInMenDianEntity.Id = int.Parse(identity);
                            }
                            sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldId, tRoleDataInMenDianEntity.Id);
                        }
                    }
                }
            }

			// Business columns come from SetEntity, the same mapping UpdateEntity uses.
			SetEntity(sqlBuilder, tRoleDataInMenDianEntity);
            if (UserInfo != null)
			{
                sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Creation time is stamped through SetDBNow even when no user is known, whereas the
            // user columns above need a UserInfo.
            sqlBuilder.SetDBNow(tRoleDataInMenDianEntity.FieldCreateOn);
            if (UserInfo != null)
			{
                sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoleDataInMenDianEntity.FieldModifiedOn); 
            // For Access and MySQL with Identity, the value EndInsert returns becomes the key
            // returned to the caller.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                identity = sqlBuilder.EndInsert().ToString();
            }
			else
			{
				sqlBuilder.EndInsert();
			}

			return identity;
		}

		/// <summary>
		///修改对象
		/// </summary>
		/// <param name="tRoleDataInMenDianEntity">对象</param>
		/// <returns>受影响的行数</returns>
		public int UpdateEntity(tRoleDataInMenDianEntity tRoleDataInMenDianEntity)
		{
			// Only modifier columns and the modification time are refreshed; creator data from the
			// insert is left as it was.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			SetEntity(sqlBuilder, tRoleDataInMenDianEntity);
			if (UserInfo != null)
			{
                sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tRoleDataInMenDianEntity.FieldModifiedOn);
            // The row to change is selected by the entity's Id alone, and the affected-row count
            // is the result.
            sqlBuilder.SetWhere(tRoleDataInMenDianEntity.FieldId, tRoleDataInMenDianEntity.Id);
            return sqlBuilder.EndUpdate();
		}

		/// <summary>
		///设置对象
		/// </summary>
		/// <param name="sqlBuilder">SQLBuilder</param>
		/// <param name="tRoleDataInMenDianEntity">对象</param>
		private void SetEntity(SQLBuilder sqlBuilder, tRoleDataInMenDianEntity tRoleDataInMenDianEntity)
		{
			//编码 
			sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldCode, tRoleDataInMenDianEntity.Code);
			//名称 
			sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldName, tRoleDataInMenDianEntity.Name);
			//角色ID 
			sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldRoleID, tRoleDataInMenDianEntity.RoleID);
			//报表编码 
			sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldReportCode, tRoleDataInMenDianEntity.ReportCode);
			//区域ID 
			sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldAreaID, tRoleDataInMenDianEntity.AreaID);
			//描述 
			sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldDescription, tRoleDataInMenDianEntity.Description);
			//启用状态，0为禁用，1为正常 
			sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldEnabled, tRoleDataInMenDianEntity.Enabled);
			//删除标记，0为删除，1为正常 
			sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldDeletionStateCode, tRoleDataInMenDianEntity.DeletionStateCode);
			//排序码 
			sqlBuilder.SetValue(tRoleDataInMenDianEntity.FieldSortCode, tRoleDataInMenDianEntity.SortCode);
		}
		#endregion

		#region 删除方法

		/// <summary>
		///删除对象
		/// </summary>
		/// <param name="id">主键id</param>
		/// <returns>受影响的行数</returns>
		public int Delete(int id)
		{
			// The single Id condition goes to the inherited Delete, whose result is returned.
			return Delete(
				new KeyValuePair<string, object>(tRoleDataInMenDianEntity.FieldId, id)
			);
		}
		#endregion
		#region IBaseManager 成员

		#region public string GetUpdateLog(tRoleDataInMenDianEntity newEntity)
		/// <summary>
		/// 获取修改日志
		/// </summary>
		public string GetUpdateLog(tRoleDataInMenDianEntity newEntity)
		{
			// The current row is loaded by the new entity's Id; a null Id becomes "" and fails in
			// int.Parse.
			tRoleDataInMenDianEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder strReturn = new StringBuilder();
			// Nothing is logged when the new object is of a derived type or Equals reports the two
			// as equal; otherwise every public property is compared.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				PropertyInfo[] properties = typeof(tRoleDataInMenDianEntity).GetProperties();
				foreach(PropertyInfo propertyInfo in properties)
				{
					object oldValue = propertyInfo.GetValue(oldEntity, null);
					object newValue = propertyInfo.GetValue(newEntity, null);
					strReturn.Append(BuildUpdateLog(propertyInfo.Name, newEntity.GetPropertyName(propertyInfo.Name),oldValue, newValue));
				}
			}
			return strReturn.ToString();			
		}
		#endregion

		#region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			// Used only to look up the display name for the key.
			tRoleDataInMenDianEntity tRoleDataInMenDianEntity = new tRoleDataInMenDianEntity();
			// Fetches just this column for the id through the inherited GetProperty instead of
			// loading a full entity.
			object oldValue = GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			return BuildUpdateLog(parameter.Key, tRoleDataInMenDianEntity.GetPropertyName(parameter.Key), oldValue, newValue);		
		}
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One entity load serves every key in the list.
            tRoleDataInMenDianEntity tRoleDataInMenDianEntity = GetEntity(id);
            StringBuilder strReturn = new StringBuilder();
            // Keys are treated as property names; one that names no property makes GetProperty
            // return null, and the reflection call then throws.
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                //属性赋值
                object oldValue = tRoleDataInMenDianEntity.GetType().GetProperty(parameter.Key).GetValue(tRoleDataInMenDianEntity, null);
                object newValue = parameter.Value;

                strReturn.Append(BuildUpdateLog(parameter.Key, tRoleDataInMenDianEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // Concatenates the fragments in list order, giving an empty string for an empty list.
            return strReturn.ToString();
        }
        #endregion

        #endregion
    }
}
