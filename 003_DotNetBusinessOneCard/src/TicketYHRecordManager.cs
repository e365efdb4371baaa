/*
 * Saves and reads rows of a record table that holds card number, order number, CZRecordID,
 * YouHuiType and YouHuiValue alongside the usual name, code and state columns. AddEntity and
 * UpdateEntity both fill those columns through the private SetEntity, then add the creator or
 * modifier audit columns. Identity and ReturnId live on the manager and decide whether the key
 * comes from the entity, a database sequence or the database itself, and what AddEntity returns.
 * The GetUpdateLog overloads compare new values against what is stored, so they belong before the
 * matching update call.
 */
using System.Data;
using System.Text;
using DotNet.Utilities;
using System.Collections.Generic;
using System.Reflection;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// TicketYHRecordManager
	/// 参与优惠记录表（用于记录优惠信息）管理类
	/// </summary>
	public class TicketYHRecordManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public TicketYHRecordManager()
		{
			// These are the defaults for any constructor that chains to this(): the entity's table
			// name, with "Id" as the key column.
			this.CurrentTableName = TicketYHRecordEntity.TableName;
			this.PrimaryKey = "Id";
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="tableName">表名</param>
		public TicketYHRecordManager(string tableName)
		{
			// This constructor does not call this(), so it sets only the table name and leaves
			// PrimaryKey unassigned here.
			this.CurrentTableName = tableName;
		}
		/// <summary>
		///构造函数
		/// </summary>
		/// <param name="dbHelper">dbHelper</param>
		public TicketYHRecordManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper;
		}
		/// <summary>
		///构造函数
		/// </summary>
		/// <param name="userInfo">userInfo</param>
		public TicketYHRecordManager(BaseUserInfo userInfo) : this()
		{
			this.UserInfo = userInfo;
		}
		/// <summary>
		///构造函数
		/// </summary>
		/// <param name="dbHelper">dbHelper</param>
		/// <param name="userInfo">userInfo</param>
		public TicketYHRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
		{
			this.UserInfo = userInfo;
		}
		/// <summary>
		///构造函数
		/// </summary>
		/// <param name="dbHelper">dbHelper</param>
		/// <param name="userInfo">userInfo</param>
		/// <param name="tableName">当前表名</param>
		public TicketYHRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			// By the time this line runs, the chain has already set the default table, DbHelper
			// and UserInfo; this line then overrides the table.
			this.CurrentTableName = tableName;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">dbHelper</param>
		/// <param name="userInfo">userInfo</param>
		/// <param name="dtOptionInfo">dtOptionInfo</param>
		public TicketYHRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}
		#endregion

		#region 公共方法
		/// <summary>
		/// 添加列表
		/// </summary>
		/// <param name="ticketYHRecordEntity">列表对象</param>
		public string Add(TicketYHRecordEntity ticketYHRecordEntity)
		{
			return this.AddEntity(ticketYHRecordEntity);
		}

		/// <summary>
		/// 添加类别数据.
		/// </summary>
		/// <param name="ticketYHRecordEntity">实体对象</param>
		/// <param name="identity">使用自动增量</param>
		/// <param name="returnId">返回主键</param>
		public string Add(TicketYHRecordEntity ticketYHRecordEntity, bool identity, bool returnId)
		{
			// These flags are kept on the instance, so a later plain Add on the same manager
			// reuses them.
			this.Identity = identity;
			this.ReturnId = returnId;
			return this.AddEntity(ticketYHRecordEntity);
		}

		/// <summary>
		/// 更新对象.
		/// </summary>
		/// <param name="ticketYHRecordEntity">列表实体对象</param>
		public int Update(TicketYHRecordEntity ticketYHRecordEntity)
		{
			return this.UpdateEntity(ticketYHRecordEntity);
		}
		/// <summary>
		/// 获取实体对象
		/// </summary>
		public TicketYHRecordEntity GetEntity(string id)
		{
			// A non-numeric id such as "x1" makes int.Parse throw FormatException, and a null id
			// throws ArgumentNullException.
			return this.GetEntity(int.Parse(id));
		}
		/// <summary>
		/// 获取实体对象
		/// </summary>
		public TicketYHRecordEntity GetEntity(int id)
		{
			// Queries by the Id column, passing 0 and null as the extra GetDataTable arguments,
			// and wraps the returned table in a new entity.
			TicketYHRecordEntity ticketYHRecordEntity = new TicketYHRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(TicketYHRecordEntity.FieldId, id), 0, null));
			return ticketYHRecordEntity;
		}
		/// <summary>
		/// 根据Code获取实体对象
		/// </summary>
		public TicketYHRecordEntity GetEntityByCode(string code)
		{
			// Same lookup, but matched on the Code column.
			TicketYHRecordEntity ticketYHRecordEntity = new TicketYHRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(TicketYHRecordEntity.FieldCode, code), 0, null));
			return ticketYHRecordEntity;
		}
		/// <summary>
		/// 添加列表
		/// </summary>
		/// <param name="ticketYHRecordEntity">列表对象</param>
		public string AddEntity(TicketYHRecordEntity ticketYHRecordEntity)
		{
			string newId = string.Empty;
			// When SortCode is null or 0 it is taken from a sequence named by the table, and the
			// value is written onto the passed entity.
			if(ticketYHRecordEntity.SortCode==null || ticketYHRecordEntity.SortCode==0)
			{ 
				ticketYHRecordEntity.SortCode=BaseClass.GetSequence(this.CurrentTableName);
			}
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName, TicketYHRecordEntity.FieldId);
			// The key is chosen in four ways: without Identity the entity's Id is written; on
			// Oracle or DB2 without ReturnId a sequence expression is used; on Oracle or DB2 with
			// ReturnId a sequence value is fetched; on other databases the Id column is left out.
			if (!this.Identity)
			{
				sqlBuilder.SetValue(TicketYHRecordEntity.FieldId, ticketYHRecordEntity.Id);
			}
			else
			{
				// Oracle添加ID主键增加返回当前新增Id
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
				{
					// 在自动增量字段做成序列时不返回Id
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
						sqlBuilder.SetFormula(TicketYHRecordEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					// Each database gets its own sequence syntax built from the upper-cased table
					// name. For example, table yh_rec gives NEXT VALUE FOR SEQ_YH_REC on DB2 and
					// SEQ_YH_REC.NEXTVAL on Oracle.
					if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
						sqlBuilder.SetFormula(TicketYHRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
				}
				else
				{
					if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
					{
						// This runs only on Oracle or DB2 with ReturnId set. A caller-supplied Id
						// is kept, and only a null Id triggers a sequence fetch.
						if (ticketYHRecordEntity.Id == null)
						{
							if(string.IsNullOrEmpty(newId))
							{
								BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								newId = sequenceManager.GetSequence(this.CurrentTableName);
							}
							// The fetched text must parse as int; the parsed value is stored on
							// the entity, and newId holds the same text for the return.
							ticketYHRecordEntity.Id = int.Parse(newId);
						}
						sqlBuilder.SetValue(TicketYHRecordEntity.FieldId, ticketYHRecordEntity.Id);
					}
				}
			}

			// The business columns come after the key and before the audit columns, and the same
			// list serves UpdateEntity.
			this.SetEntity(sqlBuilder, ticketYHRecordEntity);
			// Without a UserInfo, the creator and modifier id and name are left out, but the
			// CreateOn and ModifiedOn times are still set.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(TicketYHRecordEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(TicketYHRecordEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(TicketYHRecordEntity.FieldCreateOn);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(TicketYHRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(TicketYHRecordEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(TicketYHRecordEntity.FieldModifiedOn);

			// Only with Identity on SQL Server or Access does EndInsert's result become the
			// returned key.
			if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
			{
				newId = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			// Returns either the generated key, the fetched sequence value, or an empty string
			// when the Id came from the entity, a sequence expression or a database other than
			// these four.
			return newId;
		}

		/// <summary>
		/// 更新实体对象
		/// </summary>
		/// <param name="ticketYHRecordEntity">实体对象</param>
		public int UpdateEntity(TicketYHRecordEntity ticketYHRecordEntity)
		{
			// This update writes neither the Id nor the creator columns, so they keep their stored
			// values.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);
			this.SetEntity(sqlBuilder, ticketYHRecordEntity);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(TicketYHRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(TicketYHRecordEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(TicketYHRecordEntity.FieldModifiedOn);
			// The WHERE clause uses the entity's Id, and EndUpdate's result is passed back as the
			// method's return value.
			sqlBuilder.SetWhere(TicketYHRecordEntity.FieldId, ticketYHRecordEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// 赋值更新对象
		/// </summary>
		/// <param name="sqlBuilder">语句生成器</param>
		/// <param name="ticketYHRecordEntity">实体对象</param>
		private void SetEntity(SQLBuilder sqlBuilder, TicketYHRecordEntity ticketYHRecordEntity)
		{
			// All twelve columns here are sent on both insert and update. A column missing from
			// this list is never saved by either path.
			sqlBuilder.SetValue(TicketYHRecordEntity.FieldName, ticketYHRecordEntity.Name);
			sqlBuilder.SetValue(TicketYHRecordEntity.FieldCode, ticketYHRecordEntity.Code);
			sqlBuilder.SetValue(TicketYHRecordEntity.FieldCardNO, ticketYHRecordEntity.CardNO);
			sqlBuilder.SetValue(TicketYHRecordEntity.FieldKind_no, ticketYHRecordEntity.Kind_no);
			sqlBuilder.SetValue(TicketYHRecordEntity.FieldOrderno, ticketYHRecordEntity.Orderno);
			sqlBuilder.SetValue(TicketYHRecordEntity.FieldEnabled, ticketYHRecordEntity.Enabled);
			sqlBuilder.SetValue(TicketYHRecordEntity.FieldDeletionStateCode, ticketYHRecordEntity.DeletionStateCode);
			sqlBuilder.SetValue(TicketYHRecordEntity.FieldSortCode, ticketYHRecordEntity.SortCode);
			sqlBuilder.SetValue(TicketYHRecordEntity.FieldDescription, ticketYHRecordEntity.Description);
			sqlBuilder.SetValue(TicketYHRecordEntity.FieldCZRecordID, ticketYHRecordEntity.CZRecordID);
			sqlBuilder.SetValue(TicketYHRecordEntity.FieldYouHuiType, ticketYHRecordEntity.YouHuiType);
			sqlBuilder.SetValue(TicketYHRecordEntity.FieldYouHuiValue, ticketYHRecordEntity.YouHuiValue);	
			
		}
		/// <summary>
		/// 删除对象
		/// </summary>
		public int Delete(int id)
		{
			// Deletes by Id through the base key-value Delete.
			return this.Delete(new KeyValuePair<string, object>(TicketYHRecordEntity.FieldId, id));
        }
        /// <summary>
        /// 取得修改日志
        /// </summary>
        /// <param name="newEntity">新的实体对象</param>
        /// <returns>修改日志XML，用于存仓到日志数据库</returns>
        public string GetUpdateLog(TicketYHRecordEntity newEntity)
        {
            // Loads the stored row by the entity's Id. A null Id becomes "" and makes int.Parse in
            // GetEntity throw.
            TicketYHRecordEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // Equal objects, or objects of different runtime types, give an empty log.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property's old and new values go to BuildUpdateLog, together with
                // its display name from GetPropertyName, and the pieces are joined in property
                // order.
                PropertyInfo[] properties = typeof(TicketYHRecordEntity).GetProperties();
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
            // This blank entity serves only to look up the display name for parameter.Key.
            TicketYHRecordEntity oldEntity = new TicketYHRecordEntity();
            // Reads only this one field's stored value by id and key, not the whole row.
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
            // The stored row is loaded once for all keys, and an empty list returns an empty
            // string.
            TicketYHRecordEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys are matched to public property names exactly, case included. An unknown key
                // makes GetProperty return null and GetValue throw NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
		#endregion
	}
}
