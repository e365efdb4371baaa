/*
 * Maps tPayWayEntity objects to rows of their table, using BaseManager for reads, deletes and
 * column lookups and SQLBuilder for inserts and updates. Construction chooses the table, the "Id"
 * key and the Identity flag. AddEntity decides per database how Id is supplied; then both
 * AddEntity and UpdateEntity write the columns listed in SetEntity plus audit columns from
 * UserInfo. Identity and ReturnId live on the instance, so the three-argument Add changes them for
 * all later inserts through the same manager. The GetUpdateLog overloads pair stored values with
 * new ones and feed them to BuildUpdateLog.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;
    using DotNet.Utilities;

    /// <summary>
    /// 服务器端的tPayWay业务逻辑BL。
    /// </summary>
    public class tPayWayManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 初始化<see cref="tPayWayManager"/>类的新实例。
        /// </summary>
        public tPayWayManager()
        {
            // The defaults come from tPayWayEntity: its table name and whether its key is an
            // identity column.
            this.CurrentTableName = tPayWayEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tPayWayEntity.keyIsIdentity;
        }

        /// <summary>
        /// 初始化<see cref="tPayWayManager"/>类的新实例。
        /// </summary>
        /// <param name="tableName">表名。</param>
        public tPayWayManager(string tableName)
        {
            // Sets the same defaults as the parameterless constructor without calling it, so keep
            // both in step when the defaults change.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tPayWayEntity.keyIsIdentity;
        }

        /// <summary>
        /// 初始化<see cref="tPayWayManager"/>类的新实例。
        /// </summary>
        /// <param name="dbHelper">数据访问者。</param>
        public tPayWayManager(IDbHelper dbHelper)
            : this()
        {
            // this() has already set the table, key and identity before the data helper is stored.
            base.DbHelper = dbHelper;
        }

        /// <summary>
        /// 初始化<see cref="tPayWayManager"/>类的新实例。
        /// </summary>
        /// <param name="userInfo">用户。</param>
        public tPayWayManager(BaseUserInfo userInfo)
            : this()
        {
            // With UserInfo set, inserts and updates also write the user's Id and RealName into
            // the created and modified user columns.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 初始化<see cref="tPayWayManager"/>类的新实例。
        /// </summary>
        /// <param name="dbHelper">数据访问者。</param>
        /// <param name="userInfo">用户。</param>
        public tPayWayManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 初始化<see cref="tPayWayManager"/>类的新实例。
        /// </summary>
        /// <param name="dbHelper">数据访问者。</param>
        /// <param name="userInfo">用户。</param>
        /// <param name="tableName">表名。</param>
        public tPayWayManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs last in the constructor chain, overriding the default table name chosen by
            // this().
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 初始化<see cref="tPayWayManager"/>类的新实例。
        /// </summary>
        /// <param name="dbHelper">数据访问者。</param>
        /// <param name="userInfo">用户。</param>
        /// <param name="dtOptionInfo">列配置表。</param>
        public tPayWayManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="tPayWayEntity">实体。</param>
        /// <returns>主键。</returns>
        public string Add(tPayWayEntity tPayWayEntity)
        {
            // Inserts with the instance's current Identity and ReturnId values.
            return this.AddEntity(tPayWayEntity);
        }

        public string Add(tPayWayEntity tPayWayEntity, bool identity, bool returnId)
        {
            // These values stay in place after the call, so a later Add(entity) on this manager
            // inserts with these flags.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tPayWayEntity);
        }

        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="tPayWayEntity">实体。</param>
        /// <returns>影响的行数。</returns>
        public int Update(tPayWayEntity tPayWayEntity)
        {
            return this.UpdateEntity(tPayWayEntity);
        }

        /// <summary>
        /// 获取。
        /// </summary>
        /// <param name="id">主键。</param>
        /// <returns>tPayWay实体。</returns>
        public tPayWayEntity GetEntity(string id)
        {
            // The string id must parse as an int; otherwise int.Parse throws before the query
            // runs.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取。
        /// </summary>
        /// <param name="id">主键。</param>
        /// <returns>tPayWay实体。</returns>
        public tPayWayEntity GetEntity(int id)
        {
            // The row is selected by Id through the base GetDataTable, and the entity is built
            // from that table.
            tPayWayEntity entity = new tPayWayEntity(this.GetDataTable(new KeyValuePair<string, object>(tPayWayEntity.FieldId, id), 0, null));
            return entity;
        }

        /// <summary>
        /// 根据Code获取。
        /// </summary>
        /// <param name="code">编码。</param>
        /// <returns>tPayWay实体。</returns>
        public tPayWayEntity GetEntityByCode(string code)
        {
            // Looks up by the Code column instead of the key.
            tPayWayEntity entity = new tPayWayEntity(this.GetDataTable(new KeyValuePair<string, object>(tPayWayEntity.FieldCode, code), 0, null));
            return entity;
        }

        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="tPayWayEntity">实体。</param>
        /// <returns>主键。</returns>
        public string AddEntity(tPayWayEntity tPayWayEntity)
        {
            // 得到最大的显示次序
            string result = string.Empty;
            // A null or zero SortCode is replaced by the next sequence value for the table. This
            // happens on the caller's entity, before SetEntity reads it.
            if (tPayWayEntity.SortCode == null || tPayWayEntity.SortCode == 0)
            {
                tPayWayEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tPayWayEntity.FieldId);

            // If Identity is false, the caller's Id is always inserted and the method returns an
            // empty string, because the final EndInsert result is then discarded.
            if (!this.Identity)
            {
                // 如果是自动增加的，不应该传入这个值
                sqlBuilder.SetValue(tPayWayEntity.FieldId, tPayWayEntity.Id);
            }
            else
            {
                // On Oracle and DB2 without ReturnId, the database fills Id from a sequence named
                // "SEQ_" plus the upper-cased table name, such as SEQ_TPAYWAY.NEXTVAL for a table
                // named tPayWay.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tPayWayEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }

                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tPayWayEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // This is reached only with Identity true, so it means Oracle or DB2 with
                    // ReturnId. SQL Server, Access and other database types fall through without
                    // an Id value.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (tPayWayEntity.Id == null)
                        {
                            // Always true here, because result has not been assigned yet.
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, Identity);
                                result = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }

                            // The sequence value becomes the entity's Id and stays in result as
                            // the method's return value.
                            tPayWayEntity.Id = int.Parse(result);
                        }

                        // A caller-supplied Id is written unchanged, and the method then returns
                        // an empty string.
                        sqlBuilder.SetValue(tPayWayEntity.FieldId, tPayWayEntity.Id);
                    }
                }
            }

            // After the entity columns come CreateUserId/CreateBy and ModifiedUserId/ModifiedBy
            // when UserInfo is set, and CreateOn/ModifiedOn in all cases.
            SetEntity(sqlBuilder, tPayWayEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tPayWayEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPayWayEntity.FieldCreateBy, this.UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(tPayWayEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tPayWayEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPayWayEntity.FieldModifiedBy, this.UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(tPayWayEntity.FieldModifiedOn);

            // The key is taken from EndInsert only for SQL Server or Access with Identity true. On
            // Oracle with ReturnId, for example, the returned text is the fetched sequence value
            // instead.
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

        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="tPayWayEntity">实体。</param>
        /// <returns>影响的行数。</returns>
        public int UpdateEntity(tPayWayEntity tPayWayEntity)
        {
            // No identity flags are needed, because no key is generated on update.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // All SetEntity columns are written, plus the modified audit columns. The created
            // columns are left as stored.
            SetEntity(sqlBuilder, tPayWayEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tPayWayEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPayWayEntity.FieldModifiedBy, this.UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(tPayWayEntity.FieldModifiedOn);
            // Restricts the update to the row whose Id equals the entity's Id.
            sqlBuilder.SetWhere(tPayWayEntity.FieldId, tPayWayEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置tPayWay实体。
        /// </summary>
        /// <param name="sqlBuilder">动态SQL创建者。</param>
        /// <param name="tPayWayEntity">实体。</param>
        private void SetEntity(SQLBuilder sqlBuilder, tPayWayEntity tPayWayEntity)
        {
            // This is the shared column list for AddEntity and UpdateEntity, excluding Id and the
            // audit columns. A column missing here is never written by either.
            sqlBuilder.SetValue(tPayWayEntity.FieldCode, tPayWayEntity.Code);
            sqlBuilder.SetValue(tPayWayEntity.FieldName, tPayWayEntity.Name);
            sqlBuilder.SetValue(tPayWayEntity.FieldSortCode, tPayWayEntity.SortCode);
            sqlBuilder.SetValue(tPayWayEntity.FieldEnabled, tPayWayEntity.Enabled);
            sqlBuilder.SetValue(tPayWayEntity.FieldDeletionStateCode, tPayWayEntity.DeletionStateCode);
            sqlBuilder.SetValue(tPayWayEntity.FieldDescription, tPayWayEntity.Description);
            sqlBuilder.SetValue(tPayWayEntity.FieldDefaultpay, tPayWayEntity.Defaultpay);
            sqlBuilder.SetValue(tPayWayEntity.FieldYZSK, tPayWayEntity.YZSK);
            sqlBuilder.SetValue(tPayWayEntity.FieldYZDH, tPayWayEntity.YZDH);
            sqlBuilder.SetValue(tPayWayEntity.FieldYZTT, tPayWayEntity.YZTT);
            sqlBuilder.SetValue(tPayWayEntity.FieldDYSK, tPayWayEntity.DYSK);
            sqlBuilder.SetValue(tPayWayEntity.FieldDYDH, tPayWayEntity.DYDH);
            sqlBuilder.SetValue(tPayWayEntity.FieldDYTT, tPayWayEntity.DYTT);
            sqlBuilder.SetValue(tPayWayEntity.FieldCZ, tPayWayEntity.CZ);
            sqlBuilder.SetValue(tPayWayEntity.FieldYJ, tPayWayEntity.YJ);
            sqlBuilder.SetValue(tPayWayEntity.FieldZJ, tPayWayEntity.ZJ);
            sqlBuilder.SetValue(tPayWayEntity.FieldBIsSystemSet, tPayWayEntity.BIsSystemSet);
            sqlBuilder.SetValue(tPayWayEntity.FieldBUnCanChange, tPayWayEntity.BUnCanChange);
            sqlBuilder.SetValue(tPayWayEntity.FieldScanCodePay, tPayWayEntity.ScanCodePay);
            sqlBuilder.SetValue(tPayWayEntity.FieldXM_Code, tPayWayEntity.XM_Code);
            sqlBuilder.SetValue(tPayWayEntity.FieldMobileUse, tPayWayEntity.MobileUse);
            sqlBuilder.SetValue(tPayWayEntity.FieldFeerate, tPayWayEntity.Feerate);
        }

        /// <summary>
        /// 删除。
        /// </summary>
        /// <param name="id">主键。</param>
        /// <returns>影响的行数。</returns>
        public int Delete(int id)
        {
            // Removes rows matching the given Id through the base Delete.
            return this.Delete(new KeyValuePair<string, object>(tPayWayEntity.FieldId, id));
        }

        /// <summary>
        /// 获取 测试审计日志。
        /// </summary>
        /// <param name="newEntity">tPayWay实体。</param>
        /// <returns>测试审计日志。</returns>
        public string GetUpdateLog(tPayWayEntity newEntity)
        {
            // Reloads the stored row by the new entity's Id. An Id with no value becomes an empty
            // string, and int.Parse then throws FormatException.
            tPayWayEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();

            // When the type test fails or the entities are Equal, no properties are compared and
            // the result is empty.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Walks all public properties of tPayWayEntity, passing the stored and new value
                // of each to BuildUpdateLog.
                PropertyInfo[] properties = typeof(tPayWayEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object curValue = properties[i].GetValue(newEntity, null);
                    updateLog.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, curValue));
                }
            }

            return updateLog.ToString();
        }

        /// <summary>
        /// 获取 测试审计日志。
        /// </summary>
        /// <param name="id">主键.</param>
        /// <param name="parameter">修改的记录.</param>
        /// <returns>测试审计日志。</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // Used only to map parameter.Key to its display name through GetPropertyName.
            tPayWayEntity entity = new tPayWayEntity();

            // 找到原来的那个值
            object oldValue = this.GetProperty(id, parameter.Key);
            object curValue = parameter.Value;
            // The same key names the column for GetProperty and the property for GetPropertyName.
            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, curValue);
        }

        /// <summary>
        /// 获取 测试审计日志。
        /// </summary>
        /// <param name="id">主键.</param>
        /// <param name="parameters">修改的记录.</param>
        /// <returns>测试审计日志。</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            StringBuilder updateLog = new StringBuilder();
            // One load of the stored row serves every pair in the list, and an empty list yields
            // an empty string.
            tPayWayEntity oldEntity = this.GetEntity(id);
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // A key that is not a public property of tPayWayEntity makes GetProperty return
                // null, and the GetValue call then throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object curValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, curValue));
            }

            return updateLog.ToString();
        }
    }
}
