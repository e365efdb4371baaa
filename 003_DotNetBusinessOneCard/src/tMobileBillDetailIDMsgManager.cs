/*
 * Persists rows of a table whose columns cover an identity number, name and type, activity, time
 * limit, seat, sale count, price and deposit, with each row held in a
 * tMobileBillDetailIDMsgEntity. The constructors set the table name, the "Id" key and the identity
 * flag, then attach a helper, user or option table as needed. Inserts and updates both go through
 * SQLBuilder and take their business columns from the shared SetEntity. The manager adds the audit
 * columns itself and chooses a key strategy per database type. GetEntity feeds the GetUpdateLog
 * overloads, which compare stored values with new ones. Identity and ReturnId live on the
 * instance, so an Add call with flags affects later calls.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Reflection;
using System.Collections.Generic;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    ///<summary>
    ///MobileBIllDetailIDMsg表管理
    ///</summary>
	public class tMobileBillDetailIDMsgManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Default setup from the entity's table name and identity flag; the helper and user
        /// constructors chain here.
        /// </summary>
        public tMobileBillDetailIDMsgManager()
        {
            this.CurrentTableName = tMobileBillDetailIDMsgEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tMobileBillDetailIDMsgEntity.keyIsIdentity;
        }

        /// <summary>
        /// Points the manager at a caller-named table while keeping the "Id" key and the entity's
        /// identity flag; no helper or user is set.
        /// </summary>
        public tMobileBillDetailIDMsgManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tMobileBillDetailIDMsgEntity.keyIsIdentity;
        }

        /// <summary>
        /// 数据库工具类
        /// </summary>
        /// <param name="dbHelper"></param>
        public tMobileBillDetailIDMsgManager(IDbHelper dbHelper)
            : this()
        {
            // this() has already set the table and key, so only the helper is added here.
            this.DbHelper = dbHelper;
        }

		/// <summary>
        /// 当前用户
        /// </summary>
        /// <param name="userInfo">用户对象</param>
        public tMobileBillDetailIDMsgManager(BaseUserInfo userInfo)
            : this()
        {
            // The user set here fills the create and modify user columns on insert and update.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 数据库工具类
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo">当前用户</param>
        public tMobileBillDetailIDMsgManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // The chain runs this(), then this(dbHelper), then this line, so every default is set
            // before the user.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 数据库工具类
        /// </summary>
        /// <param name="dbHelper">数据库工具类</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tableName">数据表名</param>
        public tMobileBillDetailIDMsgManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Set after the whole chain, so it replaces the default table name; the Oracle and SQL
            // Server sequence names in AddEntity follow it.
            this.CurrentTableName = tableName;
        }

		/// <summary>
        /// 数据库工具类
        /// </summary>
        /// <param name="dbHelper">数据库工具类</param>
        /// <param name="userInfo">当前用户</param>
        /// <param name="dtOptionInfo">字段选项设置表</param>
        public tMobileBillDetailIDMsgManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 添加 Add
        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public string Add(tMobileBillDetailIDMsgEntity tMobileBillDetailIDMsgEntity)
        {
            return this.AddEntity(tMobileBillDetailIDMsgEntity);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <returns></returns>
        public string Add(tMobileBillDetailIDMsgEntity tMobileBillDetailIDMsgEntity, bool identity, bool returnId)
        {
            // Both flags are stored on the instance and remain in force for every later AddEntity
            // call on this manager.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tMobileBillDetailIDMsgEntity);
        }
        #endregion

        #region 更新 Update
        /// <summary>
        /// 更新
        /// </summary>
        /// <returns></returns>
        public int Update(tMobileBillDetailIDMsgEntity tMobileBillDetailIDMsgEntity)
        {
            return this.UpdateEntity(tMobileBillDetailIDMsgEntity);
        }
        #endregion

        #region GetEntity 返回单个实体
        /// <summary>
        /// 返回单个实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tMobileBillDetailIDMsgEntity GetEntity(string id)
        {
            // The text must parse as an integer; null or text like "a1" makes int.Parse throw.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 返回单个实体
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns></returns>
        public tMobileBillDetailIDMsgEntity GetEntity(int id)
        {
            // Queries by the Id column and builds the entity from the returned table.
            tMobileBillDetailIDMsgEntity entity = new tMobileBillDetailIDMsgEntity(this.GetDataTable(new KeyValuePair<string, object>(tMobileBillDetailIDMsgEntity.FieldId, id), 0, null));
            return entity;
        }

        /// <summary>
        /// 通过代码得到实体类
        /// </summary>
        /// <returns></returns>
        public tMobileBillDetailIDMsgEntity GetEntityByCode(string code)
        {
            // Identical to the Id lookup except that the filter is on the Code column.
            tMobileBillDetailIDMsgEntity entity = new tMobileBillDetailIDMsgEntity(this.GetDataTable(new KeyValuePair<string, object>(tMobileBillDetailIDMsgEntity.FieldCode, code), 0, null));
            return entity;
        }
        #endregion

        #region 添加
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tMobileBillDetailIDMsgEntity"></param>
        /// <returns></returns>
        public string AddEntity(tMobileBillDetailIDMsgEntity tMobileBillDetailIDMsgEntity)
        {
            string newId = string.Empty;
            // SortCode null or 0 is treated as missing and filled from BaseClass.GetSequence for
            // the current table; any other value, including a negative one, is kept.
            if (tMobileBillDetailIDMsgEntity.SortCode == null || tMobileBillDetailIDMsgEntity.SortCode == 0)
            {
                tMobileBillDetailIDMsgEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // The builder gets both flags because the key handling below depends on them.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tMobileBillDetailIDMsgEntity.FieldId);
            // With no identity key the caller's Id goes straight into the insert.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldId, tMobileBillDetailIDMsgEntity.Id);
            }
            else if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
            {
                // oracle用序列开自增字段,sql使用自动增长(整型,标识增量加1)
                if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    // Oracle draws the key from a sequence named after the upper-cased table, for
                    // example SEQ_ABC.NEXTVAL for table abc; nothing is read back, so the method
                    // returns an empty string here.
                    sqlBuilder.SetFormula(tMobileBillDetailIDMsgEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                {
                    // SQL Server draws it from the sequence of the same name, for example NEXT
                    // VALUE FOR SEQ_ABC.
                    sqlBuilder.SetFormula(tMobileBillDetailIDMsgEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                }
            }
            else
            {
                // Only Oracle and SQL Server with ReturnId true reach this test as true; for other
                // databases no key value is written and the database assigns it.
                if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (!tMobileBillDetailIDMsgEntity.Id.HasValue)
                    {
                        // 如果没有设置ID,内部先生成一个,因为Oracle要开自增ID的话,只有靠序列了
                        if (string.IsNullOrEmpty(newId))
                        {
                            BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                            // The key comes from BaseSequenceManager before the insert so it can
                            // be returned; it is the only Oracle or SQL Server case with a
                            // non-empty result.
                            newId = baseSequenceManager.GetSequence(this.CurrentTableName);
                        }
                        // The sequence string must be an integer or int.Parse throws and nothing
                        // is inserted.
                        tMobileBillDetailIDMsgEntity.Id = int.Parse(newId);
                    }
                    // A caller-supplied Id skips the sequence and is written as is, leaving newId
                    // empty.
                    sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldId, tMobileBillDetailIDMsgEntity.Id);
                }
            }
            // The shared column list goes in after the key column.
            SetEntity(sqlBuilder, tMobileBillDetailIDMsgEntity);

            // Create user columns need a UserInfo, but the create time is set either way;
            // UpdateEntity never touches the create columns.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMobileBillDetailIDMsgEntity.FieldCreateOn);

            // The modify columns start with the same user and time as the create columns.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMobileBillDetailIDMsgEntity.FieldModifiedOn);

			// mysql后返回id
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SQLite || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                // SQLite and MySQL with identity keys take the generated key from EndInsert and
                // return it as text.
                newId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // The result is the EndInsert key on SQLite or MySQL, the pre-drawn sequence id on
            // Oracle or SQL Server when Id was unset and ReturnId true, and an empty string in
            // every other case.
            return newId;
        }
        #endregion

        #region update 更新
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tMobileBillDetailIDMsgEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(tMobileBillDetailIDMsgEntity tMobileBillDetailIDMsgEntity)
        {
            // Plain builder without key flags, as the key is only used in the filter.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // All SetEntity columns are overwritten from the entity, so a caller changing one
            // field should start from the stored entity.
            SetEntity(sqlBuilder, tMobileBillDetailIDMsgEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tMobileBillDetailIDMsgEntity.FieldModifiedOn);
            // Restricts the change to the row whose Id matches the entity; Id itself is not
            // updated.
            sqlBuilder.SetWhere(tMobileBillDetailIDMsgEntity.FieldId, tMobileBillDetailIDMsgEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="tMobileBillDetailIDMsgEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, tMobileBillDetailIDMsgEntity tMobileBillDetailIDMsgEntity)
        {
            // Used by both AddEntity and UpdateEntity, so changes here apply to inserts and
            // updates alike; Id and audit columns stay with the callers.
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldName, tMobileBillDetailIDMsgEntity.Name);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldCode, tMobileBillDetailIDMsgEntity.Code);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldMainID, tMobileBillDetailIDMsgEntity.MainID);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldBillDetailID, tMobileBillDetailIDMsgEntity.BillDetailID);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldKind_no, tMobileBillDetailIDMsgEntity.Kind_no);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldIdno, tMobileBillDetailIDMsgEntity.Idno);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldIdname, tMobileBillDetailIDMsgEntity.Idname);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldIdtype, tMobileBillDetailIDMsgEntity.Idtype);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldEnabled, tMobileBillDetailIDMsgEntity.Enabled);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldDeletionStateCode, tMobileBillDetailIDMsgEntity.DeletionStateCode);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldSortCode, tMobileBillDetailIDMsgEntity.SortCode);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldDescription, tMobileBillDetailIDMsgEntity.Description);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldIdgroup, tMobileBillDetailIDMsgEntity.Idgroup);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldActivityid, tMobileBillDetailIDMsgEntity.Activityid);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldActivityName, tMobileBillDetailIDMsgEntity.ActivityName);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldTimelimitid, tMobileBillDetailIDMsgEntity.Timelimitid);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldTimelimitnm, tMobileBillDetailIDMsgEntity.Timelimitnm);
            // The discount, seat, count and money columns below are written exactly as the entity
            // holds them; no totals are worked out here.
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldTicketSaleDiscountID, tMobileBillDetailIDMsgEntity.TicketSaleDiscountID);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldSeatid, tMobileBillDetailIDMsgEntity.Seatid);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldIsSeat, tMobileBillDetailIDMsgEntity.IsSeat);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldSalenum, tMobileBillDetailIDMsgEntity.Salenum);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldPrice, tMobileBillDetailIDMsgEntity.Price);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldYajin, tMobileBillDetailIDMsgEntity.Yajin);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldSalemoney, tMobileBillDetailIDMsgEntity.Salemoney);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldOneout, tMobileBillDetailIDMsgEntity.Oneout);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldMainKindno, tMobileBillDetailIDMsgEntity.MainKindno);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldPhone, tMobileBillDetailIDMsgEntity.Phone);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldPriceID, tMobileBillDetailIDMsgEntity.PriceID);
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldPlaceAreaID, tMobileBillDetailIDMsgEntity.PlaceAreaID);
            // Last column of the shared list; a new table column must be added here to be stored
            // at all.
            sqlBuilder.SetValue(tMobileBillDetailIDMsgEntity.FieldIsyuliu, tMobileBillDetailIDMsgEntity.Isyuliu);
        }

        /// <summary>
        /// 直接删除数据
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Deletes by key through the base Delete; this class sets no deletion-state value.
            return this.Delete(new KeyValuePair<string, object>(tMobileBillDetailIDMsgEntity.FieldId, id));
        }
        #endregion

        #region 日志相关

        /// <summary>
        /// 获取更新的日志
        /// </summary>
        /// <param name="newEntity">新内容实体</param>
        /// <returns></returns>
        public string GetUpdateLog(tMobileBillDetailIDMsgEntity newEntity)
        {
            // Requires newEntity.Id to have a value, because a null Id gives an empty string that
            // int.Parse rejects.
            tMobileBillDetailIDMsgEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder recordLog = new StringBuilder();
            // Nothing is logged unless both entities share a type and Equals reports a difference.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property is compared, including Id and the audit fields.
                foreach (PropertyInfo propertyInfo in typeof(tMobileBillDetailIDMsgEntity).GetProperties())
                {
                    object oldValue = propertyInfo.GetValue(oldEntity, null);
                    object newValue = propertyInfo.GetValue(newEntity, null);
                    recordLog.Append(this.BuildUpdateLog(propertyInfo.Name, newEntity.GetPropertyName(propertyInfo.Name), oldValue, newValue));
                }
            }
            return recordLog.ToString();
        }

        /// <summary>
        /// 获取更新的内容的日志
        /// </summary>
        /// <param name="parameter">修改的实体的一个键值对的修改后的值</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The new entity is used only for GetPropertyName; the old value comes from
            // GetProperty for this id.
            tMobileBillDetailIDMsgEntity oldEntity = new tMobileBillDetailIDMsgEntity();
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新的内容的日志
        /// </summary>
        /// <param name="parameters">修改的实体的键值对的修改后的值</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One database read serves all the listed keys.
            tMobileBillDetailIDMsgEntity oldEntity = GetEntity(id);
            StringBuilder recordLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys must match public property names exactly, since Type.GetProperty returns
                // null otherwise and GetValue then throws.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                recordLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return recordLog.ToString();
        }
        #endregion

    }
}
