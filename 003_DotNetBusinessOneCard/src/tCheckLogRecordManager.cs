/*
 * Maps the check log record entity onto a database table for insert, lookup, update and delete,
 * building each statement through SQLBuilder on the inherited DbHelper. Constructors fill the
 * inherited table name, key column, identity flag, helper and user. Add and Update hand off to
 * AddEntity and UpdateEntity, which both call SetEntity for the business columns and then stamp
 * audit columns. How AddEntity supplies the key depends on the Identity and ReturnId flags and the
 * database type, so those flags must be set before inserting. The GetUpdateLog overloads read the
 * stored row and pass old and new values to the inherited BuildUpdateLog, joining its results.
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
	/// tCheckLogRecord
	/// 考勤记录
	/// </summary>
	public class tCheckLogRecordManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// Binds to the entity's own table, with "Id" as the key column and the entity's identity
		/// flag. Other constructors chain here or repeat these three settings.
		/// </summary>
		public tCheckLogRecordManager()
		{
			CurrentTableName = tCheckLogRecordEntity.TableName;
			PrimaryKey = "Id";
			Identity = tCheckLogRecordEntity.keyIsIdentity;
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="tableName">可以动态指定表名</param>
        public tCheckLogRecordManager(string tableName)
        {
            // Only the table name differs from the default setup. AddEntity also builds its
            // sequence name from this name, so an Oracle table named abc uses SEQ_ABC.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tCheckLogRecordEntity.keyIsIdentity;
        }

		/// <summary>
		/// 带DbHelper参数的构造函数，可以实现事务
		/// </summary>
		/// <param name="dbHelper"></param>
        public tCheckLogRecordManager(IDbHelper dbHelper) : this()
        {
			// Chained after the default constructor, so table, key and identity are already set
			// when the helper is stored.
			DbHelper = dbHelper;
		}

        /// <summary>
        /// 带UserInfo参数的构造函数，可以设置创建人修改人等信息
        /// </summary>
        /// <param name="userInfo"></param>
        public tCheckLogRecordManager(BaseUserInfo userInfo) : this()
        {
			// While UserInfo stays null, AddEntity and UpdateEntity skip the user id and name
			// audit columns but still stamp the times.
			UserInfo = userInfo;
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">当前操作用户</param>
        public tCheckLogRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
			// Runs the helper constructor first, so the manager ends up with both the connection
			// and the user used for audit columns.
			UserInfo = userInfo;
		}

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">当前操作用户</param>
        ///<param name="tableName">动态表名</param>
        public tCheckLogRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Assigned after the chained constructors, so it overrides the entity table name they
            // set.
            CurrentTableName = tableName;
        }

		/// <summary>
		/// 带参数的构造函数，可以指定是否支持多选项卡保存的操作信息
		/// </summary>
		public tCheckLogRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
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
		/// <param name="tCheckLogRecordEntity">tCheckLogRecord</param>
		public string Add(tCheckLogRecordEntity tCheckLogRecordEntity)
		{
			// Uses whatever Identity and ReturnId the manager already holds. It returns a key only
			// in the cases where AddEntity fills one, and otherwise an empty string.
			return AddEntity(tCheckLogRecordEntity);
		}

		/// <summary>
		/// 增加一条记录并指定isIdentity、returnId
		/// </summary>
		/// <param name="identity">主键是否是自动增加的标识</param>
		/// <param name="returnId">是否返回ID</param>
		public string Add(tCheckLogRecordEntity tCheckLogRecordEntity, bool identity, bool returnId)
		{
			// These flags stay on the manager after the call, so later Add calls on the same
			// instance keep using them.
			Identity = identity;
			ReturnId = returnId;
			return AddEntity(tCheckLogRecordEntity);
		}

		public int Update(tCheckLogRecordEntity tCheckLogRecordEntity)
		{
			// Writes every SetEntity column plus modification audit data to the row whose key
			// equals the entity's Id.
			return UpdateEntity(tCheckLogRecordEntity);
		}
		#endregion

        #region 根据主键ID获取 tCheckLogRecordEntity

        /// <summary>
		/// 根据主键ID获取 tCheckLogRecordEntity
		/// </summary>
		/// <param name="id">主键ID</param>
		public tCheckLogRecordEntity GetEntity(string id)
        {
            // int.Parse throws on a null or non-numeric id before any query runs.
            return GetEntity(int.Parse(id));
        }

		/// <summary>
        /// 根据主键ID获取 tCheckLogRecordEntity
		/// </summary>
		/// <param name="id">主键ID</param>
		public tCheckLogRecordEntity GetEntity(int id)
		{
            // Filters by the Id column alone and builds the entity from the returned DataTable.
            tCheckLogRecordEntity tCheckLogRecordEntity = new tCheckLogRecordEntity(GetDataTable(new KeyValuePair<string, object>(tCheckLogRecordEntity.FieldId, id)));
            return tCheckLogRecordEntity;
		}


        /// <summary>
        /// 根据编号获取 tCheckLogRecordEntity
        /// </summary>
        /// <param name="code">编号</param>
        public tCheckLogRecordEntity GetEntityByCode(string code)
        {
            // Same lookup, but by the Code column. Code is not the key, so nothing here makes the
            // match unique.
            tCheckLogRecordEntity tCheckLogRecordEntity = new tCheckLogRecordEntity(GetDataTable(new KeyValuePair<string, object>(tCheckLogRecordEntity.FieldCode, code)));
            return tCheckLogRecordEntity;
        }

        #endregion
		#region 根据tCheckLogRecordEntity添加一条数据

		/// <summary>
		/// 根据tCheckLogRecordEntity添加一条数据
		/// </summary>
		/// <param name="tCheckLogRecordEntity">tCheckLogRecordEntity</param>
		public string AddEntity(tCheckLogRecordEntity tCheckLogRecordEntity) 
		{
            // Stays empty unless a sequence number is fetched below or a MySql or Access identity
            // insert returns the key.
            string newId = string.Empty;

            //================
            //默认值 ， 如果排序为空则自动增加排序码
            if (tCheckLogRecordEntity.SortCode == null || tCheckLogRecordEntity.SortCode == 0 )
            {
                tCheckLogRecordEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            //================
            
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, tCheckLogRecordEntity.FieldId);
            BaseSequenceManager manager;
            // Non-identity tables take the key straight from the entity, so the caller must set Id
            // before adding.
            if (Identity == false)
            {
                sqlBuilder.SetValue(tCheckLogRecordEntity.FieldId, tCheckLogRecordEntity.Id);
            }
            else
            {
                //自动增长
                if (ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tCheckLogRecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL "); //必须大写
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tCheckLogRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper()); //必须大写
                    }
                }
                else
                {
                    // Reached when ReturnId is true or the database is neither Oracle nor SQL
                    // Server. This test narrows it to Oracle and SQL Server with ReturnId true;
                    // for any other database no key value is set in this method.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // An Id the caller already set is kept, and newId then stays empty. Only a
                        // missing Id is fetched from BaseSequenceManager before the insert, so on
                        // this path the new key is returned.
                        if (!(tCheckLogRecordEntity.Id.HasValue))
                        {
                            if (string.IsNullOrEmpty(newId))
                            {
                                manager = new BaseSequenceManager(DbHelper, Identity);
                                newId = manager.GetSequence(CurrentTableName);
                            }
                            // int.Parse throws if the sequence manager returns a non-numeric
                            // string.
                            tCheckLogRecordEntity.Id = int.Parse(newId);
                        }
                        sqlBuilder.SetValue(tCheckLogRecordEntity.FieldId, tCheckLogRecordEntity.Id);
                    }
                }
            }
            //=======================
			SetEntity(sqlBuilder, tCheckLogRecordEntity);
            //=======================

            if (UserInfo != null)
            {
			    // The create and modified user columns both take the current user, so a new row
			    // starts with matching creator and modifier.
			    sqlBuilder.SetValue(tCheckLogRecordEntity.FieldCreateUserId, UserInfo.Id);
			    sqlBuilder.SetValue(tCheckLogRecordEntity.FieldCreateBy, UserInfo.RealName);
            }
			// Creation and modification times are stamped even when UserInfo is null.
			sqlBuilder.SetDBNow(tCheckLogRecordEntity.FieldCreateOn);

            if (UserInfo != null)
            {
			    sqlBuilder.SetValue(tCheckLogRecordEntity.FieldModifiedUserId, UserInfo.Id);
			    sqlBuilder.SetValue(tCheckLogRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(tCheckLogRecordEntity.FieldModifiedOn);
			// Only MySql and Access identity inserts take the key from EndInsert's result. Every
			// other case discards that result and returns newId as set above, which is empty for
			// non-identity tables and for database-side sequences.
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

		#region 根据tCheckLogRecordEntity更新数据

		/// <summary>
		/// 根据tCheckLogRecordEntity更新数据
		/// </summary>
		/// <param name="tCheckLogRecordEntity">tCheckLogRecordEntity</param>
		public int UpdateEntity(tCheckLogRecordEntity tCheckLogRecordEntity) 
		{
			// Unlike AddEntity, the builder gets no identity flags. SortCode is written as it is,
			// so a null or 0 sort code is not replaced on update.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			SetEntity(sqlBuilder, tCheckLogRecordEntity);
            if (UserInfo != null)
            {
                // Only the modification audit columns are set; the creation columns keep their
                // stored values.
                sqlBuilder.SetValue(tCheckLogRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tCheckLogRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(tCheckLogRecordEntity.FieldModifiedOn);
			// The WHERE clause uses only the entity's Id, which is passed to the builder
			// unchanged.
			sqlBuilder.SetWhere(tCheckLogRecordEntity.FieldId, tCheckLogRecordEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		#endregion
		/// <summary>
		/// Shared by insert and update, so both write the same fourteen columns. A column added to
		/// the entity is stored only once it is also set here.
		/// </summary>
		private void SetEntity(SQLBuilder sqlBuilder, tCheckLogRecordEntity tCheckLogRecordEntity)
		{
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldName, tCheckLogRecordEntity.Name);
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldCode, tCheckLogRecordEntity.Code);
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldCardno, tCheckLogRecordEntity.Cardno);
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldEuipment, tCheckLogRecordEntity.Euipment);
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldPayCardType, tCheckLogRecordEntity.PayCardType);
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldMedium, tCheckLogRecordEntity.Medium);
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldPrice, tCheckLogRecordEntity.Price);
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldAllcheck, tCheckLogRecordEntity.Allcheck);
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldTimespan, tCheckLogRecordEntity.Timespan);
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldResponse, tCheckLogRecordEntity.Response);
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldEnabled, tCheckLogRecordEntity.Enabled);
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldDeletionStateCode, tCheckLogRecordEntity.DeletionStateCode);
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldSortCode, tCheckLogRecordEntity.SortCode);
					sqlBuilder.SetValue(tCheckLogRecordEntity.FieldDescription, tCheckLogRecordEntity.Description);
        }
		#region 根据ID删除一条数据

		/// <summary>
        /// 根据ID删除一条数据
		/// </summary>
		public int Delete(int id)
		{
			// Wraps the id as a key-column pair for the inherited Delete overload.
			return Delete(new KeyValuePair<string, object> (tCheckLogRecordEntity.FieldId,id));
		}
		#endregion

        #region 获取修改前后的内容
        /// <summary>
        /// 获取修改前后的内容
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(tCheckLogRecordEntity newEntity)
        {
            // Reads the stored row by the new entity's Id. A null Id turns into an empty string,
            // which int.Parse in GetEntity rejects.
            tCheckLogRecordEntity originalEntity = GetEntity(newEntity.Id.ToString());

            StringBuilder modifyContent = new StringBuilder();
            // If newEntity is a subclass, the types differ and an empty string is returned.
            if (originalEntity.GetType() == newEntity.GetType())
            {
                // Equals decides whether to compare at all. Then each public property is sent to
                // BuildUpdateLog with its name, its display name from GetPropertyName, and both
                // values.
                if (!originalEntity.Equals(newEntity))
                {
                    PropertyInfo[] properties = typeof(tCheckLogRecordEntity).GetProperties();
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
            // The temporary entity only supplies GetPropertyName. The old value comes from the
            // inherited GetProperty lookup by id and key.
            tCheckLogRecordEntity tmpEntity = new tCheckLogRecordEntity();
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
            // Loads the row once and reads each old value by reflection, so every key must be an
            // entity property name. An unknown name makes GetProperty return null, and the
            // GetValue call then throws NullReferenceException.
            tCheckLogRecordEntity originalEntity = GetEntity(id);

            StringBuilder modifyContent = new StringBuilder();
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
