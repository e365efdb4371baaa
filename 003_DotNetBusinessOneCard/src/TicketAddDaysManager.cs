/*
 * Reads and writes rows of the table named by TicketAddDaysEntity.TableName through the
 * BaseManager data layer. A constructor sets the database helper, the acting user and the table
 * name. Add and Update then route to AddEntity and UpdateEntity, and both fill column values
 * through SetEntity on a SQLBuilder before running the statement. The Identity and ReturnId flags
 * held on the manager decide how AddEntity fills the Id column. The GetUpdateLog overloads read
 * the stored row and join the text that BuildUpdateLog returns for each old and new value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
	/// TicketAddDaysManager
	/// V201502211553
	/// 代码生成器生成，修改请输入代码开始标记、代码结束标记
	/// 名称空间请参照已有类定义手动调整、增加
    /// </summary>
    public partial class TicketAddDaysManager : BaseManager, IBaseManager
    {
        //v161230 增加DataTable类型自定义参数初始化
        #region 构造函数
        public TicketAddDaysManager()
        {
            // Default table and key column; every constructor except the tableName one reaches
            // these through its chain.
            this.CurrentTableName = TicketAddDaysEntity.TableName;
            this.PrimaryKey = "Id";
        }

        public TicketAddDaysManager(string tableName)
        {
           // Only the table name is set here; PrimaryKey keeps whatever BaseManager starts it
           // with.
           this.CurrentTableName = tableName;
        }

        public TicketAddDaysManager(IDbHelper dbHelper)
            : this()
        {
            // The parameterless constructor runs first, so the default table name and Id key are
            // in place before the helper is stored.
            this.DbHelper = dbHelper;
        }

        public TicketAddDaysManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public TicketAddDaysManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Chains through the dbHelper constructor, so table, key and helper are set before the
            // user, whose Id and RealName later fill the create and modify user columns.
            this.UserInfo = userInfo;
        }

        public TicketAddDaysManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Set after the chained constructors run, so this name replaces the entity's default
            // table.
            this.CurrentTableName = tableName;
        }

        public TicketAddDaysManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored on the base class; nothing in this file reads it.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region public string Add(TicketAddDaysEntity ticketAddDaysEntity)
        public string Add(TicketAddDaysEntity ticketAddDaysEntity)
        {
            // Uses the Identity and ReturnId values the manager already holds, including any left
            // by an earlier call of the three-argument Add.
            return this.AddEntity(ticketAddDaysEntity);
        }
        #endregion

        #region Add(TicketAddDaysEntity ticketAddDaysEntity, bool identity, bool returnId)
        public string Add(TicketAddDaysEntity ticketAddDaysEntity, bool identity, bool returnId)
        {
            // These flags stay on the manager after the call and shape how every later AddEntity
            // fills the Id column.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(ticketAddDaysEntity);
        }
        #endregion

        #region public int Update(TicketAddDaysEntity ticketAddDaysEntity)
        public int Update(TicketAddDaysEntity ticketAddDaysEntity)
        {
            return UpdateEntity(ticketAddDaysEntity);
        }
        #endregion

        #region public TicketAddDaysEntity GetEntity(string id)
        public TicketAddDaysEntity GetEntity(string id)
        {
            // int.Parse throws FormatException for text that is not a whole number and
            // ArgumentNullException for null, before any query runs.
            return GetEntity(int.Parse(id));
        }
        #endregion

        #region public TicketAddDaysEntity GetEntity(int id)
        public TicketAddDaysEntity GetEntity(int id)
        {
            // Filters on the Id column and builds the entity from the returned DataTable.
            TicketAddDaysEntity myEntity = new TicketAddDaysEntity(GetDataTable(new KeyValuePair<string, object>(TicketAddDaysEntity.FieldId, id), 0, null));
            return myEntity;
        }
        #endregion

        #region public TicketAddDaysEntity GetEntityByCode(string code)
        public TicketAddDaysEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), filtered on the Code column instead of Id.
            TicketAddDaysEntity myEntity = new TicketAddDaysEntity(GetDataTable(new KeyValuePair<string, object>(TicketAddDaysEntity.FieldCode, code), 0, null));
            return myEntity;
        }
        #endregion

        //代码生成器自动生成请不要修改 ---- 开始

        #region public string AddEntity(TicketAddDaysEntity ticketAddDaysEntity)
        /// <summary>
        /// 添加表TicketAddDays的信息
        /// </summary>
        public string AddEntity(TicketAddDaysEntity ticketAddDaysEntity)
        {
            // Stays empty unless a sequence number is fetched below or SQLite/Access returns the
            // insert result, so on most paths the caller gets an empty string.
            string result = string.Empty;

            // 自动获取序号 20170524
            if (ticketAddDaysEntity.SortCode == null || ticketAddDaysEntity.SortCode == 0)
            {
               // A SortCode of null or 0 counts as unset and is replaced from the table's
               // sequence, so 0 can never be stored through this method.
               ticketAddDaysEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, TicketAddDaysEntity.FieldId);

            if (!this.Identity)
            {
                // Without Identity the caller's Id is written as is, so the caller must supply it.
                sqlBuilder.SetValue(TicketAddDaysEntity.FieldId, ticketAddDaysEntity.Id);
            }
            else
            {
                // Identity without ReturnId on Oracle or SQL Server lets the database draw the key
                // from a sequence named SEQ_ plus the upper-cased table name; for a table abc,
                // Oracle gets SEQ_ABC.NEXTVAL and SQL Server gets NEXT VALUE FOR SEQ_ABC.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(TicketAddDaysEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(TicketAddDaysEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached with Identity set when ReturnId is true or the database is neither
                    // Oracle nor SQL Server; only Oracle and SQL Server then get an explicit Id,
                    // and other databases insert with no Id column.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (ticketAddDaysEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager myManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                // The fetched sequence text becomes both the new Id and this
                                // method's return value, which is how the caller learns the key;
                                // int.Parse throws if it is not a whole number.
                                result = myManager.GetSequence(this.CurrentTableName);
                            }
                            ticketAddDaysEntity.Id = int.Parse(result);
                        }

                        // A caller-supplied Id is written unchanged, and in that case result stays
                        // empty.
                        sqlBuilder.SetValue(TicketAddDaysEntity.FieldId, ticketAddDaysEntity.Id);
                    }
                }
            }

            this.SetEntity(sqlBuilder, ticketAddDaysEntity);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketAddDaysEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketAddDaysEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // Create time comes from the database clock and is set even when there is no user.
            sqlBuilder.SetDBNow(TicketAddDaysEntity.FieldCreateOn);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketAddDaysEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketAddDaysEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            // On insert the modified columns start out equal to the create columns.
            sqlBuilder.SetDBNow(TicketAddDaysEntity.FieldModifiedOn);

            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SQLite || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                // Only on this path does the insert's own result become the return value,
                // converted to text.
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }
        #endregion

        #region public int UpdateEntity(TicketAddDaysEntity ticketAddDaysEntity)
        /// <summary>
        /// 更新表TicketAddDays的信息
        /// </summary>
        public int UpdateEntity(TicketAddDaysEntity ticketAddDaysEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Every column in SetEntity is written, so fields left null on the entity overwrite
            // stored values; the create columns are left as they were.
            this.SetEntity(sqlBuilder, ticketAddDaysEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketAddDaysEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketAddDaysEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketAddDaysEntity.FieldModifiedOn);
            // Matches on the entity's Id, so the Id must be set for any row to change.
            sqlBuilder.SetWhere(TicketAddDaysEntity.FieldId, ticketAddDaysEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, TicketAddDaysEntity ticketAddDaysEntity)
        /// <summary>
        /// Shared by insert and update so both write the same column list; Id and the create and
        /// modify stamps are handled by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, TicketAddDaysEntity ticketAddDaysEntity)
        {
			sqlBuilder.SetValue(TicketAddDaysEntity.FieldName, ticketAddDaysEntity.Name);
			sqlBuilder.SetValue(TicketAddDaysEntity.FieldCode, ticketAddDaysEntity.Code);
			sqlBuilder.SetValue(TicketAddDaysEntity.FieldOperatorID, ticketAddDaysEntity.OperatorID);
			sqlBuilder.SetValue(TicketAddDaysEntity.FieldKind_no, ticketAddDaysEntity.Kind_no);
			sqlBuilder.SetValue(TicketAddDaysEntity.FieldTerminalNum, ticketAddDaysEntity.TerminalNum);
			sqlBuilder.SetValue(TicketAddDaysEntity.FieldNewDate, ticketAddDaysEntity.NewDate);
			sqlBuilder.SetValue(TicketAddDaysEntity.FieldCardNO, ticketAddDaysEntity.CardNO);
			sqlBuilder.SetValue(TicketAddDaysEntity.FieldEnabled, ticketAddDaysEntity.Enabled);
			sqlBuilder.SetValue(TicketAddDaysEntity.FieldDeletionStateCode, ticketAddDaysEntity.DeletionStateCode);
			sqlBuilder.SetValue(TicketAddDaysEntity.FieldSortCode, ticketAddDaysEntity.SortCode);
			sqlBuilder.SetValue(TicketAddDaysEntity.FieldDescription, ticketAddDaysEntity.Description);
			sqlBuilder.SetValue(TicketAddDaysEntity.FieldAddType, ticketAddDaysEntity.AddType);
        }
        #endregion

        #region public int Delete(int id)
        public int Delete(int id)
        {
             return Delete(new KeyValuePair<string, object>(TicketAddDaysEntity.FieldId, id));
        }
        #endregion

        #region 添加日志

        #region public string GetUpdateLog(TicketAddDaysEntity newEntity)
        /// <summary>
        /// 添加日志, 用户与业务相关，因此在应用类中处理
        /// </summary>
        public string GetUpdateLog(TicketAddDaysEntity newEntity)
		{
			// Reloads the stored row by the new entity's Id; the Id must be set, since its text
			// goes through int.Parse.
			TicketAddDaysEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
			StringBuilder result = new StringBuilder();
			// A subclass instance on the new side, or Equals returning true, skips the loop and
			// yields an empty string.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				// 获得实体类类型对象
				Type t = typeof(TicketAddDaysEntity);
				// 获得实体类的公共属性
				PropertyInfo[] pi = t.GetProperties();
				for (int i = 0; i < pi.Length; i++)
				{
					// 获得属性值
					object oldValue = pi[i].GetValue(oldEntity, null);
					// Every public property of the entity type is read from both objects, and the
					// BuildUpdateLog text is appended in the order reflection lists them.
					object newValue = pi[i].GetValue(newEntity, null);
					// 添加日志
					result.Append(this.BuildUpdateLog(pi[i].Name, newEntity.GetPropertyName(pi[i].Name), oldValue, newValue));
				}
			}
			return result.ToString();
		}
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 添加日志
        /// </summary>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			TicketAddDaysEntity entity = new TicketAddDaysEntity();
			// The old value is read from storage by id and key, while the empty entity only
			// supplies the display name, so the key must serve both as a column name and as a
			// property name.
			object oldValue = this.GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
		}
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 添加日志
        /// </summary>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			TicketAddDaysEntity entity = this.GetEntity(id);
			StringBuilder result = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				// The row is loaded once for all keys; GetProperty returns null for a key that is
				// not a public property name, and the GetValue call then throws
				// NullReferenceException.
				object oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
				object newValue = parameter.Value;
				result.Append(this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return result.ToString();
		}
        #endregion

        #endregion

        //代码生成器自动生成请不要修改 ---- 结束

    }
}
