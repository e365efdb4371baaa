/*
 * Maps the tcheckrecord entity, a card-swipe record, onto a database table for insert, lookup,
 * update and delete, building each statement with SQLBuilder on the inherited DbHelper.
 * Constructors set the inherited table name, key, helper and user. Add and Update route to
 * AddEntity and UpdateEntity, which share SetEntity for business columns and then add audit
 * columns. AddEntity picks the key source from the Identity and ReturnId flags and the database
 * type, so the flags must be right before inserting. The GetUpdateLog overloads compare stored
 * values with new ones and join the text the inherited BuildUpdateLog returns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using System.Web;
using System.ServiceModel;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tcheckrecord
	/// pos打卡流水
	/// </summary>
	public class tcheckrecordManager : BaseManager, IBaseManager
	{
		#region 构造函数
		public tcheckrecordManager()
		{
			// Sets only the table and key column. Identity keeps its inherited value, so AddEntity
			// follows that value unless Add(entity, identity, returnId) sets it.
			CurrentTableName = tcheckrecordEntity.TableName;
			PrimaryKey = "Id";
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tableName">可以动态指定表名</param>
        public tcheckrecordManager(string tableName)
        {
            // Does not chain to the default constructor, so PrimaryKey and Identity keep their
            // inherited values; only the table name is assigned.
            CurrentTableName = tableName;
        }

		/// <summary>
		/// 带DbHelper参数的构造函数，可以实现事务
		/// </summary>
		/// <param name="dbHelper"></param>
        public tcheckrecordManager(IDbHelper dbHelper) : this()
        {
			// Chained after the default constructor, so table and key are already set when the
			// helper is stored.
			DbHelper = dbHelper;
		}

        /// <summary>
        /// 带UserInfo参数的构造函数，可以设置创建人修改人等信息
        /// </summary>
        /// <param name="userInfo"></param>
        public tcheckrecordManager(BaseUserInfo userInfo) : this()
        {
			// When UserInfo is null, the audit user id and name columns are skipped, but the time
			// columns are still stamped.
			UserInfo = userInfo;
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">当前操作用户</param>
        public tcheckrecordManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
			// The helper constructor runs first, so both the connection and the audit user are in
			// place.
			UserInfo = userInfo;
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">当前操作用户</param>
        ///<param name="tableName">动态表名</param>
        public tcheckrecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Set last, after the chained constructors, so it replaces the entity table name.
            CurrentTableName = tableName;
        }

		/// <summary>
		/// 带参数的构造函数，可以指定是否支持多选项卡保存的操作信息
		/// </summary>
		public tcheckrecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}
		#endregion

		#region 公共方法

		/// <summary>
		/// Add
        /// 增加一条数据,如果该表的主键为自动增加，ID则不需要设置，
        /// 操作人、操作时间、操作机器IP等基类已经自动设置，无需调用者代码赋值。
		/// </summary>
		/// <param name="tcheckrecordEntity">tcheckrecord</param>
		public string Add(tcheckrecordEntity tcheckrecordEntity)
		{
			// Inserts using the manager's current Identity and ReturnId. The result is a key only
			// where AddEntity fills newId, and otherwise an empty string.
			return AddEntity(tcheckrecordEntity);
		}

		/// <summary>
		/// 增加一条记录并指定isIdentity、returnId
		/// </summary>
		/// <param name="identity">主键是否是自动增加的标识</param>
		/// <param name="returnId">是否返回ID</param>
		public string Add(tcheckrecordEntity tcheckrecordEntity, bool identity, bool returnId)
		{
			// These flags persist on the instance and affect every later Add.
			Identity = identity;
			ReturnId = returnId;
			return AddEntity(tcheckrecordEntity);
		}

		public int Update(tcheckrecordEntity tcheckrecordEntity)
		{
			// Updates the row whose key equals the entity's Id, writing all SetEntity columns and
			// the modification audit data.
			return UpdateEntity(tcheckrecordEntity);
		}
		#endregion

        #region 根据主键ID获取 tcheckrecordEntity

        /// <summary>
		/// 根据主键ID获取 tcheckrecordEntity
		/// </summary>
		/// <param name="id">主键ID</param>
		public tcheckrecordEntity GetEntity(string id)
        {
            // A null or non-numeric id makes int.Parse throw before any query.
            return GetEntity(int.Parse(id));
        }

		/// <summary>
        /// 根据主键ID获取 tcheckrecordEntity
		/// </summary>
		/// <param name="id">主键ID</param>
		public tcheckrecordEntity GetEntity(int id)
		{
            // Looks up by the Id column and builds the entity from the resulting DataTable.
            tcheckrecordEntity tcheckrecordEntity = new tcheckrecordEntity(GetDataTable(new KeyValuePair<string, object>(tcheckrecordEntity.FieldId, id)));
            return tcheckrecordEntity;
		}


        /// <summary>
        /// 根据编号获取 tcheckrecordEntity
        /// </summary>
        /// <param name="code">编号</param>
        public tcheckrecordEntity GetEntityByCode(string code)
        {
            // Looks up by the Code column, which is not the key, so uniqueness is not enforced
            // here.
            tcheckrecordEntity tcheckrecordEntity = new tcheckrecordEntity(GetDataTable(new KeyValuePair<string, object>(tcheckrecordEntity.FieldCode, code)));
            return tcheckrecordEntity;
        }

        #endregion
		#region 根据tcheckrecordEntity添加一条数据

		/// <summary>
		/// 根据tcheckrecordEntity添加一条数据
		/// </summary>
		/// <param name="tcheckrecordEntity">tcheckrecordEntity</param>
		public string AddEntity(tcheckrecordEntity tcheckrecordEntity) 
		{
            // Returned as is unless a sequence value is fetched or a MySql or Access identity
            // insert yields the key.
            string newId = string.Empty;

            //================
            //默认值 ， 如果排序为空则自动增加排序码
            if (tcheckrecordEntity.SortCode == null || tcheckrecordEntity.SortCode == 0 )
            {
                tcheckrecordEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            //================
            
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tcheckrecordEntity.FieldId);
            BaseSequenceManager manager;
            // Without identity, the caller's Id is written directly and must already be set.
            if (Identity == false)
            {
                sqlBuilder.SetValue(tcheckrecordEntity.FieldId, tcheckrecordEntity.Id);
            }
            else
            {
                //自动增长
                if (ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tcheckrecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL "); //必须大写
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tcheckrecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper()); //必须大写
                    }
                }
                else
                {
                    // Matches only Oracle or SQL Server with ReturnId true. Other database types
                    // fall through with no key value set here.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // A preset Id is kept and newId stays empty. Otherwise the key is fetched
                        // from BaseSequenceManager before the insert and returned.
                        if (!(tcheckrecordEntity.Id.HasValue))
                        {
                            if (string.IsNullOrEmpty(newId))
                            {
                                manager = new BaseSequenceManager(DbHelper, Identity);
                                newId = manager.GetSequence(CurrentTableName);
                            }
                            // Throws if the fetched sequence string is not a valid int.
                            tcheckrecordEntity.Id = int.Parse(newId);
                        }
                        sqlBuilder.SetValue(tcheckrecordEntity.FieldId, tcheckrecordEntity.Id);
                    }
                }
            }
            //=======================
			SetEntity(sqlBuilder, tcheckrecordEntity);
            //=======================

            if (UserInfo != null)
            {
			    // On insert the creator and modifier are the same current user.
			    sqlBuilder.SetValue(tcheckrecordEntity.FieldCreateUserId, UserInfo.Id);
			    sqlBuilder.SetValue(tcheckrecordEntity.FieldCreateBy, UserInfo.RealName);
            }
			// Both timestamps are written whether or not a user is known.
			sqlBuilder.SetDBNow(tcheckrecordEntity.FieldCreateOn);

            if (UserInfo != null)
            {
			    sqlBuilder.SetValue(tcheckrecordEntity.FieldModifiedUserId, UserInfo.Id);
			    sqlBuilder.SetValue(tcheckrecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(tcheckrecordEntity.FieldModifiedOn);
			// Only MySql and Access identity inserts read the key from EndInsert. Elsewhere the
			// result is ignored, and newId is empty for non-identity tables and database-side
			// sequences.
			if (Identity  && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.Access))
			{
				newId = sqlBuilder.EndInsert().ToString();
			}
			else
			{
			    sqlBuilder.EndInsert();
			}
			return newId;
        }
		#endregion

		#region 根据tcheckrecordEntity更新数据

		/// <summary>
		/// 根据tcheckrecordEntity更新数据
		/// </summary>
		/// <param name="tcheckrecordEntity">tcheckrecordEntity</param>
		public int UpdateEntity(tcheckrecordEntity tcheckrecordEntity) 
		{
			// No identity flags are needed here, and SortCode is not defaulted, so a 0 or null
			// value is written unchanged.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			SetEntity(sqlBuilder, tcheckrecordEntity);
            if (UserInfo != null)
            {
                // Creation audit columns are left untouched on update.
                sqlBuilder.SetValue(tcheckrecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tcheckrecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(tcheckrecordEntity.FieldModifiedOn);
			// Matches the row by Id only.
			sqlBuilder.SetWhere(tcheckrecordEntity.FieldId, tcheckrecordEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		#endregion
		/// <summary>
		/// Shared by insert and update, writing eighteen columns. A new entity column is persisted
		/// only once it is set here.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tcheckrecordEntity tcheckrecordEntity)
		{
					sqlBuilder.SetValue(tcheckrecordEntity.FieldCode, tcheckrecordEntity.Code);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldName, tcheckrecordEntity.Name);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldCardno, tcheckrecordEntity.Cardno);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldLogiccardno, tcheckrecordEntity.Logiccardno);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldPassdt, tcheckrecordEntity.Passdt);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldKind_no, tcheckrecordEntity.Kind_no);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldEquip_group, tcheckrecordEntity.Equip_group);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldAllowtimes, tcheckrecordEntity.Allowtimes);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldPrice, tcheckrecordEntity.Price);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldTerminalNum, tcheckrecordEntity.TerminalNum);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldMcno, tcheckrecordEntity.Mcno);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldOrderno, tcheckrecordEntity.Orderno);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldSortCode, tcheckrecordEntity.SortCode);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldDeletionStateCode, tcheckrecordEntity.DeletionStateCode);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldEnabled, tcheckrecordEntity.Enabled);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldDescription, tcheckrecordEntity.Description);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldCheckType, tcheckrecordEntity.CheckType);
					sqlBuilder.SetValue(tcheckrecordEntity.FieldPCTerminalNum, tcheckrecordEntity.PCTerminalNum);
        }
		#region 根据ID删除一条数据

		/// <summary>
        /// 根据ID删除一条数据
		/// </summary>
		public int Delete(int id)
		{
			// Passes the id as a key-column pair to the inherited Delete.
			return Delete(new KeyValuePair<string, object> (tcheckrecordEntity.FieldId,id));
		}
		#endregion

        #region 获取修改前后的内容
        /// <summary>
        /// 获取修改前后的内容
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(tcheckrecordEntity newEntity)
        {
            // A null Id becomes an empty string, which int.Parse in GetEntity rejects.
            tcheckrecordEntity originalEntity = GetEntity(newEntity.Id.ToString());

            StringBuilder modifyContent = new StringBuilder();
            // If newEntity is a subclass, the types differ and nothing is logged.
            if (originalEntity.GetType() == newEntity.GetType())
            {
                // Once Equals reports a difference, every public property is handed to
                // BuildUpdateLog with its display name and both values.
                if (!originalEntity.Equals(newEntity))
                {
                    PropertyInfo[] properties = typeof(tcheckrecordEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object originalValue = properties[i].GetValue(originalEntity, null);
                        object newValue = properties[i].GetValue(newEntity, null);
                        modifyContent.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), originalValue, newValue));
                    }
                }
            }
            return modifyContent.ToString();
        }

        /// <summary>
        /// 获取修改前后的内容
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This entity exists only to resolve the display name. The stored value comes from the
            // inherited GetProperty by id and key.
            tcheckrecordEntity tmpEntity = new tcheckrecordEntity();
            object originalValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tmpEntity.GetPropertyName(parameter.Key), originalValue, newValue);
        }

        /// <summary>
        /// 获取修改前后的内容
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tcheckrecordEntity originalEntity = GetEntity(id);

            StringBuilder modifyContent = new StringBuilder();
            // Each key must name an entity property. Otherwise GetProperty returns null and the
            // GetValue call throws NullReferenceException.
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object originalValue = originalEntity.GetType().GetProperty(parameter.Key).GetValue(originalEntity, null);
                object newValue = parameter.Value;
                modifyContent.Append(BuildUpdateLog(parameter.Key, originalEntity.GetPropertyName(parameter.Key), originalValue, newValue));
            }
            return modifyContent.ToString(); ;
        }
        #endregion
	}
}
