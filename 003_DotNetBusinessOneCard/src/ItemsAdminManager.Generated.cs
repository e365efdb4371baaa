/*
 * Persists rows of one item table through ItemsAdminEntity and produces change-log text by
 * comparing stored rows with new values. The default and table-name constructors also set the
 * Identity flag from ItemsAdminEntity.keyIsIdentity, so by default the key handling on insert
 * follows that entity setting. The other constructors chain to the default one, adding the
 * database helper, the current user, and optionally a table name or option table. Inserts and
 * updates share SetEntity for the business columns and add audit columns from UserInfo and
 * database time. The update-log methods read the stored row, so they belong before the update is
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using DotNet.Utilities;
using System.Reflection;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ItemsAdminManager(项目类型)
    /// 
    /// 版本：1.0
    /// </summary>
    public class ItemsAdminManager : BaseManager, IBaseManager
    {

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemsAdminManager()
        {
            // These defaults are reused by every constructor that chains to this one.
            this.CurrentTableName = ItemsAdminEntity.TableName;
            this.PrimaryKey = "Id";
            // This decides whether AddEntity writes the caller's Id or lets a sequence or identity
            // column provide the key.
            this.Identity = ItemsAdminEntity.keyIsIdentity;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public ItemsAdminManager(string tableName)
        {
            // Unlike the default constructor, this one takes the table from the caller but still
            // sets the same key column and identity flag.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = ItemsAdminEntity.keyIsIdentity;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        public ItemsAdminManager(IDbHelper dbHelper)
            : this()
        {
            // The default constructor has already run, so the table, key and Identity are set.
            this.DbHelper = dbHelper;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public ItemsAdminManager(BaseUserInfo userInfo)
            : this()
        {
            // The default constructor has already run, so the table, key and Identity are set
            // before the user is stored.
            this.UserInfo = userInfo;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">用户</param>
        public ItemsAdminManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Reaches the default constructor through the dbHelper one, so the helper is set
            // before the user.
            this.UserInfo = userInfo;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public ItemsAdminManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Assigned after the chain completes, so it overrides ItemsAdminEntity.TableName.
            this.CurrentTableName = tableName;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">选项</param>
        public ItemsAdminManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored on the base manager after the helper and user are in place.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region 公共方法

        #region public string Add(ItemsAdminEntity itemsAdminEntity) 增加一个实体
        /// <summary>
        /// 增加一个实体
        /// </summary>
        /// <param name="itemsAdminEntity">实体</param>
        /// <returns>返回编码</returns>
        public string Add(ItemsAdminEntity itemsAdminEntity)
        {
            // Inserts using the current Identity and ReturnId, which are either the constructor
            // defaults or whatever an earlier three-argument Add left.
            return this.AddEntity(itemsAdminEntity);
        }
        #endregion

        #region public string Add(Entity entity, bool identity, bool returnId) 增加一个实体
        /// <summary>
        /// 增加一个实体
        /// </summary>
        /// <param name="itemsAdminEntity">实体</param>
        /// <param name="identity">标识列是否为自增(Oracle为序列)</param>
        /// <param name="returnId">是否返回标识列</param>
        /// <returns>返回编码</returns>
        public string Add(ItemsAdminEntity itemsAdminEntity, bool identity, bool returnId)
        {
            // These overwrite keyIsIdentity for this instance, and the change lasts for later Add
            // calls.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(itemsAdminEntity);
        }
        #endregion

        #region public int Update(ItemsAdminEntity itemsAdminEntity)
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="itemsAdminEntity">实体</param>
        /// <returns>影响的行数</returns>
        public int Update(ItemsAdminEntity itemsAdminEntity)
        {
            // Delegates to UpdateEntity, which finds the row by the entity's Id.
            return this.UpdateEntity(itemsAdminEntity);
        }
        #endregion

        #endregion

        #region 成员方法

        #region public ItemsAdminEntity GetEntity(string id) 得到一个实体
        /// <summary>
        /// 得到一个实体
        /// </summary>
        /// <param name="id">编码</param>
        /// <returns>返回ItemsAdminEntity</returns>
        public ItemsAdminEntity GetEntity(string id)
        {
            // The text must be a valid int; for example "7" loads row 7 and "x" throws
            // FormatException.
            return this.GetEntity(int.Parse(id));
        }
        #endregion


        #region public ItemsAdminEntity GetEntity(int id) 得到一个实体
        /// <summary>
        /// 得到一个ItemsAdminEntity
        /// </summary>
        /// <param name="id">编码</param>
        /// <returns>ItemsAdminEntity</returns>
        public ItemsAdminEntity GetEntity(int id)
        {
            // Queries on the Id column and builds the entity from the returned DataTable.
            ItemsAdminEntity itemsAdminEntity = new ItemsAdminEntity(this.GetDataTable(new KeyValuePair<string, object>(ItemsAdminEntity.FieldId, id)));
            return itemsAdminEntity;
        }
        #endregion


        #region public ItemsAdminEntity GetEntityByCode(string code) 通过Code得到ItemsAdminEntity
        /// <summary>
        /// 通过Code得到ItemsAdminEntity
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ItemsAdminEntity</returns>
        public ItemsAdminEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, keyed on the Code column.
            ItemsAdminEntity itemsAdminEntity = new ItemsAdminEntity(this.GetDataTable(new KeyValuePair<string, object>(ItemsAdminEntity.FieldCode, code)));
            return itemsAdminEntity;
        }
        #endregion

        #region  public string AddEntity(ItemsAdminEntity itemsAdminEntity) 增加一个项目类型
        /// <summary>
        /// 增加一个项目类型
        /// </summary>
        /// <param name="itemsAdminEntity">ItemsAdminEntity</param>
        /// <returns>主键</returns>
        public string AddEntity(ItemsAdminEntity itemsAdminEntity)
        {
            // Becomes the returned key only in the sequence-fetch branch or the SqlServer/Access
            // identity branch; otherwise an empty string is returned.
            string result = string.Empty;
            // Null or 0 means the caller gave no sort code, so the table's next sequence value is
            // used.
            if (itemsAdminEntity.SortCode == null || itemsAdminEntity.SortCode == 0)
            {
                itemsAdminEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // Identity and ReturnId are handed to the builder so the insert statement and the
            // branches below agree on who produces the key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, ItemsAdminEntity.FieldId);
            // With the identity flag off, the entity's own Id is inserted, so the caller must
            // supply it.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(ItemsAdminEntity.FieldId, itemsAdminEntity.Id);
            }
            else
            {
                // With Oracle or DB2, identity on and no id returned, the sequence is evaluated
                // inside the insert and the new key is never read back here.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // A table named abc gives SEQ_ABC.NEXTVAL, so the sequence name depends on
                        // the upper-cased table name.
                        sqlBuilder.SetFormula(ItemsAdminEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // The DB2 spelling of the same sequence call, for example NEXT VALUE FOR
                        // SEQ_ABC.
                        sqlBuilder.SetFormula(ItemsAdminEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // With Oracle or DB2 and ReturnId on, the key is fetched ahead of the insert
                    // so it can be returned. SqlServer and Access set no key value in this branch.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (itemsAdminEntity.Id == null)
                        {
                            // result is always empty here, so this fetch happens whenever Id is
                            // null.
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager iDSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                result = iDSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // The sequence string must parse as an int. It is kept in result and
                            // returned, whereas a preset Id is used as is and leaves result empty.
                            itemsAdminEntity.Id = int.Parse(result);
                        }
                        sqlBuilder.SetValue(ItemsAdminEntity.FieldId, itemsAdminEntity.Id);
                    }
                }
            }

            // Fills the business columns after the key, and before the audit columns.
            this.SetEntity(sqlBuilder, itemsAdminEntity);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(ItemsAdminEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ItemsAdminEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // The creation time is taken from the database, not the client, and is set even when
            // UserInfo is null.
            sqlBuilder.SetDBNow(ItemsAdminEntity.FieldCreateOn);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(ItemsAdminEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ItemsAdminEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            // A new row starts with its modified fields equal to its created fields.
            sqlBuilder.SetDBNow(ItemsAdminEntity.FieldModifiedOn);

            // Only SqlServer or Access with identity on read the key from EndInsert; every other
            // combination keeps result as set above.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }
        #endregion

        #region public int UpdateEntity(ItemsAdminEntity itemsAdminEntity) 修改一个项目类型
        /// <summary>
        /// 修改一个项目类型
        /// </summary>
        /// <param name="itemsAdminEntity">ItemsAdminEntity</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(ItemsAdminEntity itemsAdminEntity)
        {
            // Updates never touch the key, so the builder gets no identity flags.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);

            // Writes the same business columns as the insert; the creation audit columns stay as
            // stored.
            this.SetEntity(sqlBuilder, itemsAdminEntity);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(ItemsAdminEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ItemsAdminEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ItemsAdminEntity.FieldModifiedOn);
            // The row is chosen by the entity's Id, so it must be set before updating.
            sqlBuilder.SetWhere(ItemsAdminEntity.FieldId, itemsAdminEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, ItemsAdminEntity itemsAdminEntity) 写入实体信息
        /// <summary>
        /// 写入实体信息
        /// </summary>
        /// <param name="sqlBuilder">用于操作的SqlBuilder对象</param>
        /// <param name="itemsAdminEntity">ItemsAdminEntity</param>
        private void SetEntity(SQLBuilder sqlBuilder, ItemsAdminEntity itemsAdminEntity)
        {
            // Covers all business columns, including BSys, Itemtype and IColor. Audit and key
            // columns are left to the callers.
            sqlBuilder.SetValue(ItemsAdminEntity.FieldName, itemsAdminEntity.Name);
            sqlBuilder.SetValue(ItemsAdminEntity.FieldCode, itemsAdminEntity.Code);
            sqlBuilder.SetValue(ItemsAdminEntity.FieldItemKey, itemsAdminEntity.ItemKey);
            sqlBuilder.SetValue(ItemsAdminEntity.FieldItemValue, itemsAdminEntity.ItemValue);

            sqlBuilder.SetValue(ItemsAdminEntity.FieldEnabled, itemsAdminEntity.Enabled);
            sqlBuilder.SetValue(ItemsAdminEntity.FieldDeletionStateCode, itemsAdminEntity.DeletionStateCode);
            sqlBuilder.SetValue(ItemsAdminEntity.FieldSortCode, itemsAdminEntity.SortCode);
            sqlBuilder.SetValue(ItemsAdminEntity.FieldDescription, itemsAdminEntity.Description);
            sqlBuilder.SetValue(ItemsAdminEntity.FieldBSys, itemsAdminEntity.BSys);
            sqlBuilder.SetValue(ItemsAdminEntity.FieldItemtype, itemsAdminEntity.Itemtype);
            sqlBuilder.SetValue(ItemsAdminEntity.FieldIColor, itemsAdminEntity.IColor);
        }
        #endregion

        #region public int Delete(int id) 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">编号</param>
        public int Delete(int id)
        {
            // Builds a single Id condition and lets the base Delete remove the matching rows.
            return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(ItemsAdminEntity.FieldId, id) });
        }
        #endregion

        #endregion


        #region public string GetUpdateLog(ItemsAdminEntity newEntity) 获取日志
        /// <summary>
        ///  获取日志
        /// </summary> 
        /// <param name="newEntity">最新的实体</param>
        /// <returns>日志</returns>
        public string GetUpdateLog(ItemsAdminEntity newEntity)
        {
            // Loads the stored row through the string GetEntity overload, using the new entity's
            // Id as text.
            ItemsAdminEntity oldEntity = this.GetEntity(newEntity.Id.ToString());

            StringBuilder sb = new StringBuilder();
            // Both entities are declared as ItemsAdminEntity, so this test only fails for a
            // derived type.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                //类型可以转换
                if (!oldEntity.Equals(newEntity))
                {
                    //对象不一样
                    PropertyInfo[] properties = typeof(ItemsAdminEntity).GetProperties();
                    // Walks every public property of ItemsAdminEntity and appends the
                    // BuildUpdateLog output for each, labelled by GetPropertyName.
                    for (int i = 0; i < properties.Length; i++)
                    {

                        object oldValue = properties[i].GetValue(oldEntity, null);
                        object newValue = properties[i].GetValue(newEntity, null);

                        sb.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                    }
                }
            }
            // Returns an empty string if the types differ or Equals finds the entities equal.
            return sb.ToString();
        }
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter) 获取日志
        /// <summary>
        ///  获取日志
        /// </summary> 
        /// <param name="id">编号</param>
        /// <param name="parameter">参数</param>
        /// <returns>日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The new entity only supplies the display name for parameter.Key.
            ItemsAdminEntity entity = new ItemsAdminEntity();
            // Reads the column's current stored value, so this must happen before the change is
            // written.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;

            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion


        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) 获取日志
        /// <summary>
        ///  获取日志
        /// </summary> 
        /// <param name="id">编号</param>
        /// <param name="parameters">参数</param>
        /// <returns>日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One read of the stored row serves all the parameters.
            ItemsAdminEntity oldEntity = this.GetEntity(id);

            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {

                // The key must match a public property name; an unknown key makes GetProperty
                // return null, and GetValue then throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;

                // Each parameter adds one log piece, in list order.
                sb.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return sb.ToString();
        }
        #endregion
    }
}
