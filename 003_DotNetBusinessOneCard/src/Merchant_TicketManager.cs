/*
 * Saves, loads and deletes Merchant_Ticket rows through the BaseManager and SQLBuilder classes,
 * with constructors choosing the table and key. AddEntity fills SortCode when it is missing and
 * picks how Id is supplied from the Identity and ReturnId flags and the database type. It then
 * writes the shared columns from SetEntity and adds audit columns. UpdateEntity writes the same
 * columns and matches on Id. The GetUpdateLog overloads compare stored values with new ones to
 * build a change log string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Merchant_Ticket
    /// </summary>
    public class Merchant_TicketManager : BaseManager, IBaseManager
    {
        #region 构造函数
        public Merchant_TicketManager()
        {
            // Only the table and the "Id" key are set here. Identity keeps its inherited value,
            // which decides AddEntity's Id branch until Add(entity, identity, returnId) sets it.
            this.CurrentTableName = Merchant_TicketEntity.TableName;
            this.PrimaryKey = "Id";
        }

        public Merchant_TicketManager(string tableName)
        {
            // This sets only the table name. It does not chain to the parameterless constructor,
            // so PrimaryKey is not assigned here.
            this.CurrentTableName = tableName;
        }

        public Merchant_TicketManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public Merchant_TicketManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public Merchant_TicketManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库连接</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名</param>
        public Merchant_TicketManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // This runs after the chained constructors, so the given name replaces the entity's
            // default table.
            this.CurrentTableName = tableName;
        }

        public Merchant_TicketManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region public string Add(Merchant_TicketEntity merchant_TicketEntity) 添加馆
        /// <summary>
        /// 添加馆
        /// </summary>
        /// <param name="merchant_TicketEntity">馆</param>
        public string Add(Merchant_TicketEntity merchant_TicketEntity)
        {
            return this.AddEntity(merchant_TicketEntity);
        }
        #endregion

        #region public string Add(Merchant_TicketEntity merchant_TicketEntity, bool identity, bool returnId) 添加馆(True)
        /// <summary>
        /// 添加馆
        /// </summary>
        /// <param name="merchant_TicketEntity">馆</param>
        public string Add(Merchant_TicketEntity merchant_TicketEntity, bool identity, bool returnId)
        {
            // The flags are stored on the manager, so later Add and AddEntity calls on this
            // instance keep using them.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(merchant_TicketEntity);
        }
        #endregion

        #region public int Update(Merchant_TicketEntity merchant_TicketEntity) 更新馆
        /// <summary>
        /// 更新馆
        /// </summary>
        /// <param name="merchant_TicketEntity">馆</param>
        public int Update(Merchant_TicketEntity merchant_TicketEntity)
        {
            return this.UpdateEntity(merchant_TicketEntity);
        }
        #endregion

        #region public Merchant_TicketEntity GetEntity(string id) 获取馆表
        /// <summary>
        /// 获取馆表
        /// </summary>
        /// <param name="id">标识</param>
        public Merchant_TicketEntity GetEntity(string id)
        {
            // int.Parse throws a FormatException for non-numeric text and an ArgumentNullException
            // for null, so bad input fails before any query.
            return this.GetEntity(int.Parse(id));
        }
        #endregion

        #region public Merchant_TicketEntity GetEntity(int id) 获取馆表
        /// <summary>
        /// 获取馆表
        /// </summary>
        /// <param name="id">标识</param>
        public Merchant_TicketEntity GetEntity(int id)
        {
            // The Id filter goes to the base GetDataTable, and the table is passed as is to the
            // entity's DataTable constructor.
            Merchant_TicketEntity merchant_TicketEntity = new Merchant_TicketEntity(this.GetDataTable(new KeyValuePair<string, object>(Merchant_TicketEntity.FieldId, id), 0, null));
            return merchant_TicketEntity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns></returns>
        public Merchant_TicketEntity GetEntityByCode(string code)
        {
            // This works like GetEntity(int) but filters on the Code column instead of the numeric
            // key.
            Merchant_TicketEntity merchant_TicketEntity = new Merchant_TicketEntity(this.GetDataTable(new KeyValuePair<string, object>(Merchant_TicketEntity.FieldCode, code), 0, null));
            return merchant_TicketEntity;
        }
        #endregion

        #region public string AddEntity(Merchant_TicketEntity merchant_TicketEntity) 添加商户信息
        /// <summary>
        /// 添加馆
        /// </summary>
        /// <param name="merchant_TicketEntity">馆</param>
        public string AddEntity(Merchant_TicketEntity merchant_TicketEntity)
        {
            // This is returned as the result. It stays empty unless an Id is fetched in advance or
            // returned by a SqlServer or OleDb insert, so an insert with Identity off always
            // yields an empty string.
            string returnValue = string.Empty;

            // 如果数据库中不支持自动增列，则此处为自动增加编号赋值
            if (merchant_TicketEntity.SortCode == null || (merchant_TicketEntity.SortCode == 0))
            {
                // A SortCode of null or 0 is replaced. Any other value the caller set is kept and
                // later written by SetEntity.
                merchant_TicketEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, Merchant_TicketEntity.FieldId);
            // With Identity off, the caller's Id goes into the insert as is. With Identity on, the
            // database type and ReturnId decide between a sequence formula, an Id fetched in
            // advance, or no Id column at all (SqlServer, OleDb).
            if (!this.Identity)
            {
                sqlBuilder.SetValue(Merchant_TicketEntity.FieldId, merchant_TicketEntity.Id);
            }
            else
            {
                // 如果主键不需要返回值，并且在Oracle数据库情况下
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For example, table ticket gives "SEQ_TICKET.NEXTVAL ", so a sequence
                        // named after the upper-cased table must exist.
                        sqlBuilder.SetFormula(Merchant_TicketEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    else if (this.DbHelper.CurrentDbType == CurrentDbType.SQLite)
                    {
                        // 取不重复的编号
                        sqlBuilder.SetFormula(Merchant_TicketEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Identity is always true at this point, so only the database type matters.
                    // Oracle or SQLite with ReturnId on come here, while other databases skip
                    // setting Id.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SQLite))
                    {
                        if (merchant_TicketEntity.Id == null)
                        {
                            // 重新取编号
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                returnValue = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // For example, a fetched value "8" makes Id 8 and leaves "8" in
                            // returnValue as the method's result. Text that is not a whole number
                            // makes int.Parse throw before the insert.
                            merchant_TicketEntity.Id = int.Parse(returnValue);
                        }
                        // An Id set by the caller is written unchanged, and returnValue then stays
                        // empty.
                        sqlBuilder.SetValue(Merchant_TicketEntity.FieldId, merchant_TicketEntity.Id);
                    }
                }
            }

            // The business columns are written first. The creator and modifier columns follow only
            // when UserInfo is set, while both timestamps are written either way.
            this.SetEntity(sqlBuilder, merchant_TicketEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(Merchant_TicketEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(Merchant_TicketEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Create and modified times are both set through SetDBNow in the same insert, so a new
            // row starts with matching values.
            sqlBuilder.SetDBNow(Merchant_TicketEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(Merchant_TicketEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(Merchant_TicketEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(Merchant_TicketEntity.FieldModifiedOn);
            // Only SqlServer or OleDb with Identity on return the insert's value. Otherwise the
            // EndInsert result is dropped, and any Id fetched in advance is returned instead.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.OleDb))
            {
                returnValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            return returnValue;
        }
        #endregion

        #region public int UpdateEntity(Merchant_TicketEntity merchant_TicketEntity) 更新馆
        /// <summary>
        /// 更新馆
        /// </summary>
        /// <param name="merchant_TicketEntity">馆</param>
        public int UpdateEntity(Merchant_TicketEntity merchant_TicketEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // The update reuses the insert's column list but adds only the modified audit columns,
            // so the creator columns are not part of the statement.
            this.SetEntity(sqlBuilder, merchant_TicketEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(Merchant_TicketEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(Merchant_TicketEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(Merchant_TicketEntity.FieldModifiedOn);
            // The row is matched on the entity's Id, so the entity must already hold the key of a
            // stored row. EndUpdate's result is returned.
            sqlBuilder.SetWhere(Merchant_TicketEntity.FieldId, merchant_TicketEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, Merchant_TicketEntity merchant_TicketEntity) 设置Entity的值
        /// <summary>
        /// 设置Entity的值
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="merchant_TicketEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, Merchant_TicketEntity merchant_TicketEntity)
        {
            // Inserts and updates both write this list, which here also carries kind_no and
            // Parentid. A new entity column is saved only once it is added here.
            sqlBuilder.SetValue(Merchant_TicketEntity.FieldCode, merchant_TicketEntity.Code);
            sqlBuilder.SetValue(Merchant_TicketEntity.FieldName, merchant_TicketEntity.Name);
            sqlBuilder.SetValue(Merchant_TicketEntity.Fieldkind_no, merchant_TicketEntity.kind_no);
            sqlBuilder.SetValue(Merchant_TicketEntity.FieldSortCode, merchant_TicketEntity.SortCode);
            sqlBuilder.SetValue(Merchant_TicketEntity.FieldDeletionStateCode, merchant_TicketEntity.DeletionStateCode);
            sqlBuilder.SetValue(Merchant_TicketEntity.FieldEnabled, merchant_TicketEntity.Enabled);
            sqlBuilder.SetValue(Merchant_TicketEntity.FieldDescription, merchant_TicketEntity.Description);
            sqlBuilder.SetValue(Merchant_TicketEntity.FieldParentid, merchant_TicketEntity.Parentid);
        }
        #endregion

        #region public int Delete(int id) 删除馆
        /// <summary>
        /// 删除馆
        /// </summary>
        /// <param name="id">标识</param>
        public int Delete(int id)
        {
            // An Id filter is passed to the base Delete, and its result is returned.
            return this.Delete(new KeyValuePair<string, object>(Merchant_TicketEntity.FieldId, id));
        }
        #endregion

        #region public string GetUpdateLog(Merchant_TicketEntity newEntity) 获取属性改变日志
        /// <summary>
        /// 获取属性改变日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(Merchant_TicketEntity newEntity)
        {
            // A null Id becomes an empty string, and int.Parse then throws a FormatException, so
            // the entity needs its key before logging.
            Merchant_TicketEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // If Equals reports the two entities equal or their types differ, the loop is skipped
            // and an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property reflection finds on Merchant_TicketEntity is compared, not
                // only the columns SetEntity writes. Each comparison's text from BuildUpdateLog is
                // appended in reflection order.
                PropertyInfo[] properties = typeof(Merchant_TicketEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    updateLog.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }
        #endregion

        /// <summary>
        /// 更新时写日志(不推荐使用请修改为GetUpdateLog())
        /// </summary>
        /// <param name="id">更新的记录Id</param>
        /// <param name="parameter">新的属性值</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This empty entity only provides the display name for the key. The stored value comes
            // from GetProperty for the given id.
            Merchant_TicketEntity newEntity = new Merchant_TicketEntity();

            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            string updateLog = this.BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
            return updateLog;
        }

        /// <summary>
        /// 更新时写日志(不推荐使用请修改为GetUpdateLog())
        /// </summary>
        /// <param name="id">更新的记录Id</param>
        /// <param name="parameters">新的属性值</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The stored entity is loaded once, and each parameter key is then used as a property
            // name on it.
            Merchant_TicketEntity oldEntity = this.GetEntity(id);

            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Type.GetProperty returns null for an unknown key, which makes this line throw a
                // NullReferenceException. An empty list yields an empty string.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null); ;
                object newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
    }
}
