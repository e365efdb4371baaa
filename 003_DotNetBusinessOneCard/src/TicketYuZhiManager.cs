/*
 * Saves and reads rows of a table that holds OperatorID, TerminalNum, CardNO, VipCheckCode and
 * GUID along with name, code, sort and state columns. AddEntity and UpdateEntity write those
 * columns through the private SetEntity and then add the audit columns. The instance's Identity
 * and ReturnId choose how the primary key is produced on insert and what text AddEntity returns.
 * GetUpdateLog compares the stored row with new values, so it has to run before the update it is
 * meant to describe.
 */
using System.Data;
using System.Text;
using DotNet.Utilities;
using System.Collections.Generic;
using System.Reflection;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// TicketYuZhiManager
	/// 参与优惠预制管理类
	/// </summary>
	public class TicketYuZhiManager : BaseManager, IBaseManager
	{
		#region 构造函数
		/// <summary>
		/// 构造函数
		/// </summary>
		public TicketYuZhiManager()
		{
			// These are the defaults applied by every constructor that chains to this(): the
			// entity's table and an "Id" key column.
			this.CurrentTableName = TicketYuZhiEntity.TableName;
			this.PrimaryKey = "Id";
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="tableName">表名</param>
		public TicketYuZhiManager(string tableName)
		{
			// This constructor skips this(), so only CurrentTableName is set and PrimaryKey is not
			// assigned here.
			this.CurrentTableName = tableName;
		}
		/// <summary>
		///构造函数
		/// </summary>
		/// <param name="dbHelper">dbHelper</param>
		public TicketYuZhiManager(IDbHelper dbHelper) : this()
		{
			this.DbHelper = dbHelper;
		}
		/// <summary>
		///构造函数
		/// </summary>
		/// <param name="userInfo">userInfo</param>
		public TicketYuZhiManager(BaseUserInfo userInfo) : this()
		{
			this.UserInfo = userInfo;
		}
		/// <summary>
		///构造函数
		/// </summary>
		/// <param name="dbHelper">dbHelper</param>
		/// <param name="userInfo">userInfo</param>
		public TicketYuZhiManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
		{
			this.UserInfo = userInfo;
		}
		/// <summary>
		///构造函数
		/// </summary>
		/// <param name="dbHelper">dbHelper</param>
		/// <param name="userInfo">userInfo</param>
		/// <param name="tableName">当前表名</param>
		public TicketYuZhiManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
		{
			// The chain runs before this body, so the caller's table name replaces the default.
			this.CurrentTableName = tableName;
		}
		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dbHelper">dbHelper</param>
		/// <param name="userInfo">userInfo</param>
		/// <param name="dtOptionInfo">dtOptionInfo</param>
		public TicketYuZhiManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
		{
			this.dtOptionInfo = dtOptionInfo;
		}
		#endregion

		#region 公共方法
		/// <summary>
		/// 添加列表
		/// </summary>
		/// <param name="ticketYuZhiEntity">列表对象</param>
		public string Add(TicketYuZhiEntity ticketYuZhiEntity)
		{
			return this.AddEntity(ticketYuZhiEntity);
		}

		/// <summary>
		/// 添加类别数据.
		/// </summary>
		/// <param name="ticketYuZhiEntity">实体对象</param>
		/// <param name="identity">使用自动增量</param>
		/// <param name="returnId">返回主键</param>
		public string Add(TicketYuZhiEntity ticketYuZhiEntity, bool identity, bool returnId)
		{
			// These flags stay on the instance after this call and apply to later Add calls as
			// well.
			this.Identity = identity;
			this.ReturnId = returnId;
			return this.AddEntity(ticketYuZhiEntity);
		}

		/// <summary>
		/// 更新对象.
		/// </summary>
		/// <param name="ticketYuZhiEntity">列表实体对象</param>
		public int Update(TicketYuZhiEntity ticketYuZhiEntity)
		{
			return this.UpdateEntity(ticketYuZhiEntity);
		}
		/// <summary>
		/// 获取实体对象
		/// </summary>
		public TicketYuZhiEntity GetEntity(string id)
		{
			// int.Parse throws FormatException on "" or non-digits, and ArgumentNullException on
			// null.
			return this.GetEntity(int.Parse(id));
		}
		/// <summary>
		/// 获取实体对象
		/// </summary>
		public TicketYuZhiEntity GetEntity(int id)
		{
			// Filters on the Id column, passing 0 and null as GetDataTable's other arguments.
			TicketYuZhiEntity ticketYuZhiEntity = new TicketYuZhiEntity(this.GetDataTable(new KeyValuePair<string, object>(TicketYuZhiEntity.FieldId, id), 0, null));
			return ticketYuZhiEntity;
		}
		/// <summary>
		/// 根据Code获取实体对象
		/// </summary>
		public TicketYuZhiEntity GetEntityByCode(string code)
		{
			// Looks the row up by the Code column instead of Id.
			TicketYuZhiEntity ticketYuZhiEntity = new TicketYuZhiEntity(this.GetDataTable(new KeyValuePair<string, object>(TicketYuZhiEntity.FieldCode, code), 0, null));
			return ticketYuZhiEntity;
		}
		/// <summary>
		/// 添加列表
		/// </summary>
		/// <param name="ticketYuZhiEntity">列表对象</param>
		public string AddEntity(TicketYuZhiEntity ticketYuZhiEntity)
		{
			string newId = string.Empty;
			// A null or 0 SortCode is replaced from a table-keyed sequence, and the caller's
			// entity changes as a result.
			if(ticketYuZhiEntity.SortCode==null || ticketYuZhiEntity.SortCode==0)
			{ 
				ticketYuZhiEntity.SortCode=BaseClass.GetSequence(this.CurrentTableName);
			}
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
			sqlBuilder.BeginInsert(this.CurrentTableName, TicketYuZhiEntity.FieldId);
			// Key handling: without Identity the entity's Id is inserted; on Oracle or DB2 without
			// ReturnId a sequence expression is used; on Oracle or DB2 with ReturnId a sequence
			// value is fetched; on any other database the column is omitted so the database
			// assigns it.
			if (!this.Identity)
			{
				sqlBuilder.SetValue(TicketYuZhiEntity.FieldId, ticketYuZhiEntity.Id);
			}
			else
			{
				// Oracle添加ID主键增加返回当前新增Id
				if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
				{
					// 在自动增量字段做成序列时不返回Id
					if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
						sqlBuilder.SetFormula(TicketYuZhiEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
					// For a table named yz, Oracle gets SEQ_YZ.NEXTVAL and DB2 gets NEXT VALUE FOR
					// SEQ_YZ; nothing is returned to the caller on this path.
					if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
						sqlBuilder.SetFormula(TicketYuZhiEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
				}
				else
				{
					if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
					{
						// This runs on Oracle or DB2 with ReturnId only, and a preset Id is used
						// as is.
						if (ticketYuZhiEntity.Id == null)
						{
							if(string.IsNullOrEmpty(newId))
							{
								BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
								newId = sequenceManager.GetSequence(this.CurrentTableName);
							}
							// The sequence text is parsed to int and stored on the entity, and
							// newId keeps it as the return value.
							ticketYuZhiEntity.Id = int.Parse(newId);
						}
						sqlBuilder.SetValue(TicketYuZhiEntity.FieldId, ticketYuZhiEntity.Id);
					}
				}
			}

			// This is the same column list that UpdateEntity uses.
			this.SetEntity(sqlBuilder, ticketYuZhiEntity);
			// The user id and name are written only when UserInfo is set; the timestamps come from
			// SetDBNow every time.
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(TicketYuZhiEntity.FieldCreateUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(TicketYuZhiEntity.FieldCreateBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(TicketYuZhiEntity.FieldCreateOn);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(TicketYuZhiEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(TicketYuZhiEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(TicketYuZhiEntity.FieldModifiedOn);

			// The generated key is read back from EndInsert only with Identity on SQL Server or
			// Access.
			if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
			{
				newId = sqlBuilder.EndInsert().ToString();
			}
			else
			{
				sqlBuilder.EndInsert();
			}
			// Returns an empty string whenever the key came from the entity, a sequence
			// expression, or a database other than SQL Server, Access, Oracle or DB2.
			return newId;
		}

		/// <summary>
		/// 更新实体对象
		/// </summary>
		/// <param name="ticketYuZhiEntity">实体对象</param>
		public int UpdateEntity(TicketYuZhiEntity ticketYuZhiEntity)
		{
			// The creator columns and Id are never written on update, so they keep their stored
			// values.
			SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
			sqlBuilder.BeginUpdate(this.CurrentTableName);
			this.SetEntity(sqlBuilder, ticketYuZhiEntity);
			if (this.UserInfo != null)
			{
				sqlBuilder.SetValue(TicketYuZhiEntity.FieldModifiedUserId, this.UserInfo.Id);
				sqlBuilder.SetValue(TicketYuZhiEntity.FieldModifiedBy, this.UserInfo.RealName);
			}
			sqlBuilder.SetDBNow(TicketYuZhiEntity.FieldModifiedOn);
			// The row is found by the entity's Id, and EndUpdate's int result is returned.
			sqlBuilder.SetWhere(TicketYuZhiEntity.FieldId, ticketYuZhiEntity.Id);
			return sqlBuilder.EndUpdate();
		}

		/// <summary>
		/// 赋值更新对象
		/// </summary>
		/// <param name="sqlBuilder">语句生成器</param>
		/// <param name="ticketYuZhiEntity">实体对象</param>
		private void SetEntity(SQLBuilder sqlBuilder, TicketYuZhiEntity ticketYuZhiEntity)
		{
			// All twelve columns are sent on both insert and update; a column left out of this
			// list is never stored.
			sqlBuilder.SetValue(TicketYuZhiEntity.FieldName, ticketYuZhiEntity.Name);
			sqlBuilder.SetValue(TicketYuZhiEntity.FieldCode, ticketYuZhiEntity.Code);
			sqlBuilder.SetValue(TicketYuZhiEntity.FieldOperatorID, ticketYuZhiEntity.OperatorID);
			sqlBuilder.SetValue(TicketYuZhiEntity.FieldKind_no, ticketYuZhiEntity.Kind_no);
			sqlBuilder.SetValue(TicketYuZhiEntity.FieldTerminalNum, ticketYuZhiEntity.TerminalNum);
			sqlBuilder.SetValue(TicketYuZhiEntity.FieldCardNO, ticketYuZhiEntity.CardNO);
			sqlBuilder.SetValue(TicketYuZhiEntity.FieldEnabled, ticketYuZhiEntity.Enabled);
			sqlBuilder.SetValue(TicketYuZhiEntity.FieldDeletionStateCode, ticketYuZhiEntity.DeletionStateCode);
			sqlBuilder.SetValue(TicketYuZhiEntity.FieldSortCode, ticketYuZhiEntity.SortCode);
			sqlBuilder.SetValue(TicketYuZhiEntity.FieldDescription, ticketYuZhiEntity.Description);
			sqlBuilder.SetValue(TicketYuZhiEntity.FieldVipCheckCode, ticketYuZhiEntity.VipCheckCode);
			sqlBuilder.SetValue(TicketYuZhiEntity.FieldGUID, ticketYuZhiEntity.GUID);	
			
		}
		/// <summary>
		/// 删除对象
		/// </summary>
		public int Delete(int id)
		{
			// Removes the row matching the Id through the base key-value Delete.
			return this.Delete(new KeyValuePair<string, object>(TicketYuZhiEntity.FieldId, id));
        }
        /// <summary>
        /// 取得修改日志
        /// </summary>
        /// <param name="newEntity">新的实体对象</param>
        /// <returns>修改日志XML，用于存仓到日志数据库</returns>
        public string GetUpdateLog(TicketYuZhiEntity newEntity)
        {
            // The stored row is read by Id; a null Id gives "" and int.Parse throws.
            TicketYuZhiEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // An empty log is returned when the objects compare equal or their runtime types
            // differ.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property contributes one BuildUpdateLog piece, built from its old
                // value, new value and display name, appended in property order.
                PropertyInfo[] properties = typeof(TicketYuZhiEntity).GetProperties();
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
            // This blank entity is used only to look up the display name.
            TicketYuZhiEntity oldEntity = new TicketYuZhiEntity();
            // Reads just this field's stored value by id and key, so the whole row is not loaded.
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
            // The stored row is loaded once, and an empty list returns "".
            TicketYuZhiEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must equal a public property name exactly, case included; otherwise
                // GetProperty returns null and GetValue throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
		#endregion
	}
}
