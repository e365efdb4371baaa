/*
 * Stores and reads rows of an upload task table through SQLBuilder: it inserts, updates, looks
 * rows up by Id or Code, deletes them, and builds change-log text using reflection. Add and Update
 * hand off to AddEntity and UpdateEntity. Both send the business columns through the private
 * SetEntity and then stamp the audit columns, so SetEntity is the one list of shared columns. The
 * three-argument Add sets Identity and ReturnId on the instance, and together they decide how the
 * key is filled and which string comes back. The GetUpdateLog overloads read the stored values, so
 * they describe a change only if called before the update runs.
 */
using System.Data;
using System.Text;
using DotNet.Utilities;
using System.Collections.Generic;
using System.Reflection;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// TicketUploadTaskManager
	/// 站点上传任务状态表管理类
	/// </summary>
	public class TicketUploadTaskManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public TicketUploadTaskManager()
		{
			// These are the defaults for every constructor that chains to this(): the entity's
			// table name, and "Id" as the key column name.
			this.CurrentTableName = TicketUploadTaskEntity.TableName;
			this.PrimaryKey = "Id";
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="tableName">表名</param>
		public TicketUploadTaskManager(string tableName)
		{
			// This constructor does not chain to this(), so it sets only the table name;
			// PrimaryKey is not assigned here, unlike in the parameterless constructor.
			this.CurrentTableName = tableName;
		}
		/// <summary>
		///构造函数
		/// </summary>
		/// <param name="dbHelper">dbHelper</param>
		public TicketUploadTaskManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper;
		}
		/// <summary>
		///构造函数
		/// </summary>
		/// <param name="userInfo">userInfo</param>
		public TicketUploadTaskManager(BaseUserInfo userInfo) : this()
		{
			this.UserInfo = userInfo;
		}
		/// <summary>
		///构造函数
		/// </summary>
		/// <param name="dbHelper">dbHelper</param>
		/// <param name="userInfo">userInfo</param>
		public TicketUploadTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
		{
			this.UserInfo = userInfo;
		}
		/// <summary>
		///构造函数
		/// </summary>
		/// <param name="dbHelper">dbHelper</param>
		/// <param name="userInfo">userInfo</param>
		/// <param name="tableName">当前表名</param>
		public TicketUploadTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			// The chain runs this() first and then sets DbHelper and UserInfo, so this line
			// replaces the default table name with the caller's.
			this.CurrentTableName = tableName;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">dbHelper</param>
		/// <param name="userInfo">userInfo</param>
		/// <param name="dtOptionInfo">dtOptionInfo</param>
		public TicketUploadTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}
		#endregion

		#region 公共方法
		/// <summary>
		/// 添加列表
		/// </summary>
		/// <param name="ticketUploadTaskEntity">列表对象</param>
		public string Add(TicketUploadTaskEntity ticketUploadTaskEntity)
		{
			return this.AddEntity(ticketUploadTaskEntity);
		}

		/// <summary>
		/// 添加类别数据.
		/// </summary>
		/// <param name="ticketUploadTaskEntity">实体对象</param>
		/// <param name="identity">使用自动增量</param>
		/// <param name="returnId">返回主键</param>
		public string Add(TicketUploadTaskEntity ticketUploadTaskEntity, bool identity, bool returnId)
		{
			// These flags are stored on the manager, not passed down. They stay in force for every
			// later Add or AddEntity call on this instance until they are set again.
			this.Identity = identity;
			this.ReturnId = returnId;
			return this.AddEntity(ticketUploadTaskEntity);
		}

		/// <summary>
		/// 更新对象.
		/// </summary>
		/// <param name="ticketUploadTaskEntity">列表实体对象</param>
		public int Update(TicketUploadTaskEntity ticketUploadTaskEntity)
		{
			return this.UpdateEntity(ticketUploadTaskEntity);
		}
		/// <summary>
		/// 获取实体对象
		/// </summary>
		public TicketUploadTaskEntity GetEntity(string id)
		{
			// int.Parse throws FormatException for text such as "abc" or "", and
			// ArgumentNullException for null, before any query runs.
			return this.GetEntity(int.Parse(id));
		}
		/// <summary>
		/// 获取实体对象
		/// </summary>
		public TicketUploadTaskEntity GetEntity(int id)
		{
			// Filters on the Id column and passes 0 and null as the remaining GetDataTable
			// arguments; the entity is built from whatever table comes back.
			TicketUploadTaskEntity ticketUploadTaskEntity = new TicketUploadTaskEntity(this.GetDataTable(new KeyValuePair<string, object>(TicketUploadTaskEntity.FieldId, id), 0, null));
			return ticketUploadTaskEntity;
		}
		/// <summary>
		/// 根据Code获取实体对象
		/// </summary>
		public TicketUploadTaskEntity GetEntityByCode(string code)
		{
			// Works like GetEntity(int), but matches the Code column against the string exactly as
			// given.
			TicketUploadTaskEntity ticketUploadTaskEntity = new TicketUploadTaskEntity(this.GetDataTable(new KeyValuePair<string, object>(TicketUploadTaskEntity.FieldCode, code), 0, null));
			return ticketUploadTaskEntity;
		}
		/// <summary>
		/// 添加列表
		/// </summary>
		/// <param name="ticketUploadTaskEntity">列表对象</param>
		public string AddEntity(TicketUploadTaskEntity ticketUploadTaskEntity)
		{
			string newId = string.Empty;
			// A null or zero SortCode is filled from a sequence keyed by the table name before the
			// SQL is built, so the caller's object is changed as well.
			if(ticketUploadTaskEntity.SortCode==null || ticketUploadTaskEntity.SortCode==0)
			{ 
				ticketUploadTaskEntity.SortCode=BaseClass.GetSequence(this.CurrentTableName);
			}
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName, TicketUploadTaskEntity.FieldId);
			// The key is written in one of four ways: the entity's own Id when Identity is false;
			// a sequence expression on Oracle or DB2 when ReturnId is false; a fetched sequence
			// value on Oracle or DB2 when ReturnId is true; otherwise no Id column at all.
			if (!this.Identity)
			{
				sqlBuilder.SetValue(TicketUploadTaskEntity.FieldId, ticketUploadTaskEntity.Id);
			}
			else
			{
				// Oracle添加ID主键增加返回当前新增Id
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
				{
					// 在自动增量字段做成序列时不返回Id
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
						sqlBuilder.SetFormula(TicketUploadTaskEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					// For a table named task_log, DB2 gets NEXT VALUE FOR SEQ_TASK_LOG and Oracle
					// gets SEQ_TASK_LOG.NEXTVAL, and on this path no Id is returned to the caller.
					if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
						sqlBuilder.SetFormula(TicketUploadTaskEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
				}
				else
				{
					if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
					{
						// This is reached only with ReturnId true on Oracle or DB2. An Id already
						// set on the entity is kept, and no sequence is fetched.
						if (ticketUploadTaskEntity.Id == null)
						{
							if(string.IsNullOrEmpty(newId))
							{
								BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								newId = sequenceManager.GetSequence(this.CurrentTableName);
							}
							// The sequence text is parsed to int and written back onto the entity,
							// and newId keeps it as the return value.
							ticketUploadTaskEntity.Id = int.Parse(newId);
						}
						sqlBuilder.SetValue(TicketUploadTaskEntity.FieldId, ticketUploadTaskEntity.Id);
					}
				}
			}

			this.SetEntity(sqlBuilder, ticketUploadTaskEntity);
			// The creator and modifier columns are set only when a user is known; the two
			// timestamps are always set from the database clock.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(TicketUploadTaskEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(TicketUploadTaskEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(TicketUploadTaskEntity.FieldCreateOn);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(TicketUploadTaskEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(TicketUploadTaskEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(TicketUploadTaskEntity.FieldModifiedOn);

			// Only SQL Server and Access with Identity take the generated key from EndInsert; on
			// those databases no Id column was set above.
			if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
			{
				newId = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			// Examples: SQL Server with Identity returns the new key as text, and Oracle with
			// ReturnId and a null Id returns the fetched sequence. Identity false, Oracle without
			// ReturnId, or a preset Id all return an empty string.
			return newId;
		}

		/// <summary>
		/// 更新实体对象
		/// </summary>
		/// <param name="ticketUploadTaskEntity">实体对象</param>
		public int UpdateEntity(TicketUploadTaskEntity ticketUploadTaskEntity)
		{
			// This builder gets no key flags, and the update never writes Id or the creator
			// columns, so those keep their stored values.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);
			this.SetEntity(sqlBuilder, ticketUploadTaskEntity);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(TicketUploadTaskEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(TicketUploadTaskEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(TicketUploadTaskEntity.FieldModifiedOn);
			// The row is matched on the entity's Id, and EndUpdate's int result is returned
			// unchanged.
			sqlBuilder.SetWhere(TicketUploadTaskEntity.FieldId, ticketUploadTaskEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// 赋值更新对象
		/// </summary>
		/// <param name="sqlBuilder">语句生成器</param>
		/// <param name="ticketUploadTaskEntity">实体对象</param>
		private void SetEntity(SQLBuilder sqlBuilder, TicketUploadTaskEntity ticketUploadTaskEntity)
		{
			// Every column listed here is written on both insert and update. A new column must be
			// added here to be saved at all.
			sqlBuilder.SetValue(TicketUploadTaskEntity.FieldName, ticketUploadTaskEntity.Name);
			sqlBuilder.SetValue(TicketUploadTaskEntity.FieldCode, ticketUploadTaskEntity.Code);
			sqlBuilder.SetValue(TicketUploadTaskEntity.FieldKind_no, ticketUploadTaskEntity.Kind_no);
			sqlBuilder.SetValue(TicketUploadTaskEntity.FieldIType, ticketUploadTaskEntity.IType);
			sqlBuilder.SetValue(TicketUploadTaskEntity.FieldEnabled, ticketUploadTaskEntity.Enabled);
			sqlBuilder.SetValue(TicketUploadTaskEntity.FieldDeletionStateCode, ticketUploadTaskEntity.DeletionStateCode);
			sqlBuilder.SetValue(TicketUploadTaskEntity.FieldSortCode, ticketUploadTaskEntity.SortCode);
			sqlBuilder.SetValue(TicketUploadTaskEntity.FieldDescription, ticketUploadTaskEntity.Description);	
			
		}
		/// <summary>
		/// 删除对象
		/// </summary>
		public int Delete(int id)
		{
			// Deletes by Id through the base key-value Delete and returns its int result.
			return this.Delete(new KeyValuePair<string, object>(TicketUploadTaskEntity.FieldId, id));
        }
        /// <summary>
        /// 取得修改日志
        /// </summary>
        /// <param name="newEntity">新的实体对象</param>
        /// <returns>修改日志XML，用于存仓到日志数据库</returns>
        public string GetUpdateLog(TicketUploadTaskEntity newEntity)
        {
            // Reads the stored row by the entity's Id. A null Id turns into an empty string here,
            // and int.Parse in GetEntity then throws.
            TicketUploadTaskEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // If the two objects compare equal, or their runtime types differ, the loop is skipped
            // and an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property is visited in turn, and its old value, new value and
                // display name from GetPropertyName go to BuildUpdateLog; the results are joined
                // in property order.
                PropertyInfo[] properties = typeof(TicketUploadTaskEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }

        /// <summary>
        /// 取得修改日志
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameter">需要更新的键值对</param>
        /// <returns>修改日志XML，用于存仓到日志数据库</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity is used only to look up the display name; the old value comes from
            // storage.
            TicketUploadTaskEntity oldEntity = new TicketUploadTaskEntity();
            // A single lookup by id and key fetches just this field's stored value, without
            // loading the whole row.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 取得修改日志
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameters">需要更新的键值对</param>
        /// <returns>修改日志XML，用于存仓到日志数据库</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The stored row is loaded once and each key is read from it; an empty list gives an
            // empty string.
            TicketUploadTaskEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must match a public property name exactly, case included. If it does
                // not, GetProperty returns null and GetValue throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
		#endregion
	}
}
