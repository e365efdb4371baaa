/*
 * Handles create, read, update and delete for one item table through ItemsUploadTaskEntity, plus
 * change-log text built from stored and new values. Constructors place the table name, key column,
 * helper and user on the base manager, and all the data methods work from that state. AddEntity
 * picks how the key is produced from the Identity and ReturnId flags and the database type, then
 * writes the business columns via SetEntity and the audit columns from UserInfo and database time.
 * UpdateEntity reuses SetEntity and changes only the modified audit columns. The log methods
 * compare against the row as stored, so they are meant to run before the update.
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
    /// ItemsUploadTaskManager(项目)
    /// 
    /// 版本：1.0
    /// </summary>
    public class ItemsUploadTaskManager : BaseManager, IBaseManager
    {

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public ItemsUploadTaskManager()
        {
            // Default table and key column, inherited by each constructor that chains here.
            this.CurrentTableName = ItemsUploadTaskEntity.TableName;
            this.PrimaryKey = "Id";
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public ItemsUploadTaskManager(string tableName)
        {
            // Sets only the table name; this constructor does not chain to the default one, so
            // PrimaryKey keeps the base manager's value.
            this.CurrentTableName = tableName;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        public ItemsUploadTaskManager(IDbHelper dbHelper)
            : this()
        {
            // Chained after the default constructor, so the table and key are already in place.
            this.DbHelper = dbHelper;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public ItemsUploadTaskManager(BaseUserInfo userInfo)
            : this()
        {
            // Chained after the default constructor, so the table and key are set before the user.
            this.UserInfo = userInfo;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">用户</param>
        public ItemsUploadTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Goes through the dbHelper constructor first, so the helper, table and key are ready
            // before the user is stored.
            this.UserInfo = userInfo;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public ItemsUploadTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the whole chain, so this table name wins over the default.
            this.CurrentTableName = tableName;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">选项</param>
        public ItemsUploadTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored on the base manager next to the helper and user.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region 公共方法

        #region public string Add(ItemsUploadTaskEntity itemsUploadTaskEntity) 增加一个实体
        /// <summary>
        /// 增加一个实体
        /// </summary>
        /// <param name="itemsUploadTaskEntity">实体</param>
        /// <returns>返回编码</returns>
        public string Add(ItemsUploadTaskEntity itemsUploadTaskEntity)
        {
            // Relies on the instance's current Identity and ReturnId, which the three-argument Add
            // may have changed earlier.
            return this.AddEntity(itemsUploadTaskEntity);
        }
        #endregion

        #region public string Add(Entity entity, bool identity, bool returnId) 增加一个实体
        /// <summary>
        /// 增加一个实体
        /// </summary>
        /// <param name="itemsUploadTaskEntity">实体</param>
        /// <param name="identity">标识列是否为自增(Oracle为序列)</param>
        /// <param name="returnId">是否返回标识列</param>
        /// <returns>返回编码</returns>
        public string Add(ItemsUploadTaskEntity itemsUploadTaskEntity, bool identity, bool returnId)
        {
            // These persist on the manager, so they also govern later one-argument Add calls.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(itemsUploadTaskEntity);
        }
        #endregion

        #region public int Update(ItemsUploadTaskEntity itemsUploadTaskEntity)
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="itemsUploadTaskEntity">实体</param>
        /// <returns>影响的行数</returns>
        public int Update(ItemsUploadTaskEntity itemsUploadTaskEntity)
        {
            // Forwards to UpdateEntity, which locates the row by Id.
            return this.UpdateEntity(itemsUploadTaskEntity);
        }
        #endregion

        #endregion

        #region 成员方法

        #region public ItemsUploadTaskEntity GetEntity(string id) 得到一个实体
        /// <summary>
        /// 得到一个实体
        /// </summary>
        /// <param name="id">编码</param>
        /// <returns>返回ItemsUploadTaskEntity</returns>
        public ItemsUploadTaskEntity GetEntity(string id)
        {
            // Parses the text as an int first; null or non-numeric text throws before any query
            // runs, for example "5" is accepted and "five" is not.
            return this.GetEntity(int.Parse(id));
        }
        #endregion


        #region public ItemsUploadTaskEntity GetEntity(int id) 得到一个实体
        /// <summary>
        /// 得到一个ItemsUploadTaskEntity
        /// </summary>
        /// <param name="id">编码</param>
        /// <returns>ItemsUploadTaskEntity</returns>
        public ItemsUploadTaskEntity GetEntity(int id)
        {
            // Fetches rows whose Id matches and lets the entity constructor read them from the
            // DataTable.
            ItemsUploadTaskEntity itemsUploadTaskEntity = new ItemsUploadTaskEntity(this.GetDataTable(new KeyValuePair<string, object>(ItemsUploadTaskEntity.FieldId, id)));
            return itemsUploadTaskEntity;
        }
        #endregion


        #region public ItemsUploadTaskEntity GetEntityByCode(string code) 通过Code得到ItemsUploadTaskEntity
        /// <summary>
        /// 通过Code得到ItemsUploadTaskEntity
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>ItemsUploadTaskEntity</returns>
        public ItemsUploadTaskEntity GetEntityByCode(string code)
        {
            // The same lookup as GetEntity but on the Code column.
            ItemsUploadTaskEntity itemsUploadTaskEntity = new ItemsUploadTaskEntity(this.GetDataTable(new KeyValuePair<string, object>(ItemsUploadTaskEntity.FieldCode, code)));
            return itemsUploadTaskEntity;
        }
        #endregion

        #region  public string AddEntity(ItemsUploadTaskEntity itemsUploadTaskEntity) 增加一个项目
        /// <summary>
        /// 增加一个项目
        /// </summary>
        /// <param name="itemsUploadTaskEntity">ItemsUploadTaskEntity</param>
        /// <returns>主键</returns>
        public string AddEntity(ItemsUploadTaskEntity itemsUploadTaskEntity)
        {
            // Ends up holding the new key only when a sequence value is fetched below or when
            // SqlServer or Access returns one; otherwise it stays empty.
            string result = string.Empty;
            // A sort code of null or 0 is replaced with the table's next sequence value.
            if (itemsUploadTaskEntity.SortCode == null || itemsUploadTaskEntity.SortCode == 0)
            {
                itemsUploadTaskEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // The builder receives the same flags the branches test, so the generated insert
            // matches the chosen key strategy.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, ItemsUploadTaskEntity.FieldId);
            // Identity off means the caller's Id is inserted as it is.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldId, itemsUploadTaskEntity.Id);
            }
            else
            {
                // For Oracle or DB2 with identity on and ReturnId off, the key comes from a
                // sequence evaluated in the insert, and nothing is returned.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For table abc this is SEQ_ABC.NEXTVAL, so the sequence must exist under
                        // the upper-cased table name.
                        sqlBuilder.SetFormula(ItemsUploadTaskEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // DB2 syntax for the same sequence, for example NEXT VALUE FOR SEQ_ABC.
                        sqlBuilder.SetFormula(ItemsUploadTaskEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // For Oracle or DB2 with ReturnId on, the key is fetched before the insert so
                    // the caller can get it back; SqlServer and Access set no key value here.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (itemsUploadTaskEntity.Id == null)
                        {
                            // result is empty at this point, so the sequence is read whenever Id
                            // is null.
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager iDSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                result = iDSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // The fetched text must parse as an int and is also the method's
                            // return value. A preset Id is written unchanged and leaves result
                            // empty.
                            itemsUploadTaskEntity.Id = int.Parse(result);
                        }
                        sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldId, itemsUploadTaskEntity.Id);
                    }
                }
            }

            // Business columns follow the key and come before the audit columns.
            this.SetEntity(sqlBuilder, itemsUploadTaskEntity);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // Creation time is always set from the database clock, with or without a user.
            sqlBuilder.SetDBNow(ItemsUploadTaskEntity.FieldCreateOn);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            // On a new row, the modified fields repeat the created fields.
            sqlBuilder.SetDBNow(ItemsUploadTaskEntity.FieldModifiedOn);

            // Only SqlServer or Access with identity on read the key from EndInsert. For example,
            // DB2 with Identity on and ReturnId off returns an empty string.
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

        #region public int UpdateEntity(ItemsUploadTaskEntity itemsUploadTaskEntity) 修改一个项目
        /// <summary>
        /// 修改一个项目
        /// </summary>
        /// <param name="itemsUploadTaskEntity">ItemsUploadTaskEntity</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(ItemsUploadTaskEntity itemsUploadTaskEntity)
        {
            // Updates never write the key, so no identity flags are needed.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);

            // Writes the same business columns as the insert, leaving the creation audit columns
            // untouched.
            this.SetEntity(sqlBuilder, itemsUploadTaskEntity);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ItemsUploadTaskEntity.FieldModifiedOn);
            // Limits the update to the entity's Id, which must therefore be set.
            sqlBuilder.SetWhere(ItemsUploadTaskEntity.FieldId, itemsUploadTaskEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, ItemsUploadTaskEntity itemsUploadTaskEntity) 写入实体信息
        /// <summary>
        /// 写入实体信息
        /// </summary>
        /// <param name="sqlBuilder">用于操作的SqlBuilder对象</param>
        /// <param name="itemsUploadTaskEntity">ItemsUploadTaskEntity</param>
        private void SetEntity(SQLBuilder sqlBuilder, ItemsUploadTaskEntity itemsUploadTaskEntity)
        {
            // Only business columns are written here; the callers add the key and audit columns
            // because insert and update need different ones.
            sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldName, itemsUploadTaskEntity.Name);
            sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldCode, itemsUploadTaskEntity.Code);
            sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldItems, itemsUploadTaskEntity.Items);
            sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldItemsKey, itemsUploadTaskEntity.ItemsKey);
            sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldItemsValue, itemsUploadTaskEntity.ItemsValue);

            sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldEnabled, itemsUploadTaskEntity.Enabled);
            sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldDeletionStateCode, itemsUploadTaskEntity.DeletionStateCode);
            sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldSortCode, itemsUploadTaskEntity.SortCode);
            sqlBuilder.SetValue(ItemsUploadTaskEntity.FieldDescription, itemsUploadTaskEntity.Description);

        }
        #endregion

        #region public int Delete(int id) 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">编号</param>
        public int Delete(int id)
        {
            // Passes a single Id condition to the base Delete and returns its result.
            return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(ItemsUploadTaskEntity.FieldId, id) });
        }
        #endregion

        #endregion


        #region public string GetUpdateLog(ItemsUploadTaskEntity newEntity) 获取日志
        /// <summary>
        ///  获取日志
        /// </summary> 
        /// <param name="newEntity">最新的实体</param>
        /// <returns>日志</returns>
        public string GetUpdateLog(ItemsUploadTaskEntity newEntity)
        {
            // Fetches the stored row for the new entity's Id, passing it as text through the
            // string overload.
            ItemsUploadTaskEntity oldEntity = this.GetEntity(newEntity.Id.ToString());

            StringBuilder sb = new StringBuilder();
            // Both entities are declared as ItemsUploadTaskEntity, so this check only fails for a
            // derived type.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                //类型可以转换
                if (!oldEntity.Equals(newEntity))
                {
                    //对象不一样
                    PropertyInfo[] properties = typeof(ItemsUploadTaskEntity).GetProperties();
                    // Every public property is run through BuildUpdateLog, using GetPropertyName
                    // for the display label, in the order reflection lists them.
                    for (int i = 0; i < properties.Length; i++)
                    {

                        object oldValue = properties[i].GetValue(oldEntity, null);
                        object newValue = properties[i].GetValue(newEntity, null);

                        sb.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                    }
                }
            }
            // An empty string means the types differed or Equals found nothing changed.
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
            // Made only so GetPropertyName can map the key to a display name.
            ItemsUploadTaskEntity entity = new ItemsUploadTaskEntity();
            // Takes the current stored value through the base GetProperty, so it must be read
            // before the new value is saved.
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
            // The stored row is loaded once and reused for every parameter.
            ItemsUploadTaskEntity oldEntity = this.GetEntity(id);

            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {

                // Keys must be public property names of the entity; an unknown key gives a null
                // PropertyInfo and a NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;

                // Log pieces follow the order of the parameter list.
                sb.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return sb.ToString();
        }
        #endregion
    }
}
