/*
 * Reads and writes tVIPMemberCard rows through the BaseManager plumbing, converting between
 * tVIPMemberCardEntity and SQL assembled with SQLBuilder. The constructors set the table name, the
 * "Id" key and the identity flag, then optionally attach a DbHelper, the current user or a column
 * option table. AddEntity and UpdateEntity share SetEntity for the ordinary columns and add the
 * key and audit columns themselves. The key strategy depends on the database type and on the
 * Identity and ReturnId flags, which stay on the instance between calls. Reads go through
 * GetDataTable into the entity constructor, and the GetUpdateLog overloads compare stored values
 * with new ones through reflection and BuildUpdateLog.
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
    /// 服务器端的tVIPMemberCard业务逻辑BL。
    /// </summary>
    public class tVIPMemberCardManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 初始化<see cref="tVIPMemberCardManager"/>类的新实例。
        /// </summary>
        public tVIPMemberCardManager()
        {
            // The default table name and identity setting come from tVIPMemberCardEntity. The key column
            // is always "Id".
            this.CurrentTableName = tVIPMemberCardEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tVIPMemberCardEntity.keyIsIdentity;
        }

        /// <summary>
        /// 初始化<see cref="tVIPMemberCardManager"/>类的新实例。
        /// </summary>
        /// <param name="tableName">表名。</param>
        public tVIPMemberCardManager(string tableName)
        {
            // Does not chain to the parameterless constructor, so it repeats the key and identity
            // settings while keeping the caller's table, which must have the same column layout.
            // DbHelper and UserInfo stay unset.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tVIPMemberCardEntity.keyIsIdentity;
        }

        /// <summary>
        /// 初始化<see cref="tVIPMemberCardManager"/>类的新实例。
        /// </summary>
        /// <param name="dbHelper">数据访问者。</param>
        public tVIPMemberCardManager(IDbHelper dbHelper)
            : this()
        {
            // Runs after this() has already set the table, key and identity defaults.
            base.DbHelper = dbHelper;
        }

        /// <summary>
        /// 初始化<see cref="tVIPMemberCardManager"/>类的新实例。
        /// </summary>
        /// <param name="userInfo">用户。</param>
        public tVIPMemberCardManager(BaseUserInfo userInfo)
            : this()
        {
            // With UserInfo set, inserts and updates also record this user's Id and RealName in
            // the audit columns.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 初始化<see cref="tVIPMemberCardManager"/>类的新实例。
        /// </summary>
        /// <param name="dbHelper">数据访问者。</param>
        /// <param name="userInfo">用户。</param>
        public tVIPMemberCardManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 初始化<see cref="tVIPMemberCardManager"/>类的新实例。
        /// </summary>
        /// <param name="dbHelper">数据访问者。</param>
        /// <param name="userInfo">用户。</param>
        /// <param name="tableName">表名。</param>
        public tVIPMemberCardManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so it overrides the default table name. The
            // Oracle/DB2 sequence names and BaseClass.GetSequence are then derived from this table
            // name.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 初始化<see cref="tVIPMemberCardManager"/>类的新实例。
        /// </summary>
        /// <param name="dbHelper">数据访问者。</param>
        /// <param name="userInfo">用户。</param>
        /// <param name="dtOptionInfo">列配置表。</param>
        public tVIPMemberCardManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="tVIPMemberCardEntity">实体。</param>
        /// <returns>主键。</returns>
        public string Add(tVIPMemberCardEntity tVIPMemberCardEntity)
        {
            // Uses whatever Identity and ReturnId the manager currently holds: the constructor
            // default, or values left by an earlier call to the three-argument Add.
            return this.AddEntity(tVIPMemberCardEntity);
        }

        public string Add(tVIPMemberCardEntity tVIPMemberCardEntity, bool identity, bool returnId)
        {
            // These flags stay set on the manager, so a later Add(entity) on the same instance
            // inherits them.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tVIPMemberCardEntity);
        }

        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="tVIPMemberCardEntity">实体。</param>
        /// <returns>影响的行数。</returns>
        public int Update(tVIPMemberCardEntity tVIPMemberCardEntity)
        {
            return this.UpdateEntity(tVIPMemberCardEntity);
        }

        /// <summary>
        /// 获取。
        /// </summary>
        /// <param name="id">主键。</param>
        /// <returns>tVIPMemberCard实体。</returns>
        public tVIPMemberCardEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text; for example, "42" loads key 42, while
            // an empty string throws FormatException.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取。
        /// </summary>
        /// <param name="id">主键。</param>
        /// <returns>tVIPMemberCard实体。</returns>
        public tVIPMemberCardEntity GetEntity(int id)
        {
            // Filters on Id = id. If no row matches, the result is an all-null entity rather than
            // null.
            tVIPMemberCardEntity entity = new tVIPMemberCardEntity(this.GetDataTable(new KeyValuePair<string, object>(tVIPMemberCardEntity.FieldId, id), 0, null));
            return entity;
        }

        /// <summary>
        /// 根据Code获取。
        /// </summary>
        /// <param name="code">编码。</param>
        /// <returns>tVIPMemberCard实体。</returns>
        public tVIPMemberCardEntity GetEntityByCode(string code)
        {
            // If several rows share the same code, only the first row of the result is used.
            tVIPMemberCardEntity entity = new tVIPMemberCardEntity(this.GetDataTable(new KeyValuePair<string, object>(tVIPMemberCardEntity.FieldCode, code), 0, null));
            return entity;
        }

        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="tVIPMemberCardEntity">实体。</param>
        /// <returns>主键。</returns>
        public string AddEntity(tVIPMemberCardEntity tVIPMemberCardEntity)
        {
            // 得到最大的显示次序
            string result = string.Empty;
            // Both null and 0 count as unset; for example, a SortCode of 0 is replaced, while a
            // SortCode of 5 is kept.
            if (tVIPMemberCardEntity.SortCode == null || tVIPMemberCardEntity.SortCode == 0)
            {
                tVIPMemberCardEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // The builder receives Identity and ReturnId as they are at this moment, so the
            // three-argument Add must set them before this point.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tVIPMemberCardEntity.FieldId);

            // With Identity off, the caller's Id is written as it stands, null included. The
            // caller is then responsible for a unique key.
            if (!this.Identity)
            {
                // 如果是自动增加的，不应该传入这个值
                sqlBuilder.SetValue(tVIPMemberCardEntity.FieldId, tVIPMemberCardEntity.Id);
            }
            else
            {
                // Identity on Oracle or DB2 without ReturnId: the key is taken from a sequence
                // inside the SQL itself. For table "tVIPMemberCard", Oracle gets
                // SEQ_TVIPMEMBERCARD.NEXTVAL and DB2 gets NEXT VALUE FOR SEQ_TVIPMEMBERCARD. The
                // entity's Id is left untouched and no key is returned.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tVIPMemberCardEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }

                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tVIPMemberCardEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached with Identity on when ReturnId is set or the database is neither
                    // Oracle nor DB2. This test isolates Oracle/DB2 with ReturnId; for other
                    // databases no Id column is written and the database assigns the key.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // An Id the caller has already supplied is kept, and only a null Id
                        // triggers a sequence fetch.
                        if (tVIPMemberCardEntity.Id == null)
                        {
                            // result is still empty at this point, so on this path the sequence is
                            // always fetched.
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, Identity);
                                result = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }

                            // int.Parse throws FormatException if the sequence text is not an
                            // integer. The key is written back into the caller's entity so the
                            // caller can read it after the insert.
                            tVIPMemberCardEntity.Id = int.Parse(result);
                        }

                        sqlBuilder.SetValue(tVIPMemberCardEntity.FieldId, tVIPMemberCardEntity.Id);
                    }
                }
            }

            // Adds the ordinary columns; the audit columns follow, so SetEntity must not set them
            // itself.
            SetEntity(sqlBuilder, tVIPMemberCardEntity);
            // Without UserInfo, the creator columns are left out of the insert, but CreateOn and
            // ModifiedOn are still stamped.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tVIPMemberCardEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tVIPMemberCardEntity.FieldCreateBy, this.UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(tVIPMemberCardEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tVIPMemberCardEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tVIPMemberCardEntity.FieldModifiedBy, this.UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(tVIPMemberCardEntity.FieldModifiedOn);

            // Only SqlServer, MySql and Access with an identity key return the new key (the ticket sale links
            // the sold card to it). Other paths return an empty string, and on Oracle/DB2 the key is left in the entity's Id.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                // Only this branch turns EndInsert's result into the returned string.
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            // Returns an empty string for inserts with Identity off and for the Oracle/DB2
            // sequence-formula path. On the Oracle/DB2 path with ReturnId and a null Id, result
            // still holds the sequence text fetched above, so that key is returned as well.
            return result;
        }

        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="tVIPMemberCardEntity">实体。</param>
        /// <returns>影响的行数。</returns>
        public int UpdateEntity(tVIPMemberCardEntity tVIPMemberCardEntity)
        {
            // Unlike an insert, this builder takes only the DbHelper, because key generation does
            // not apply to an update.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // The Create columns are not touched, so the stored creator and creation time survive
            // every update.
            SetEntity(sqlBuilder, tVIPMemberCardEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tVIPMemberCardEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tVIPMemberCardEntity.FieldModifiedBy, this.UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(tVIPMemberCardEntity.FieldModifiedOn);
            // The row is matched only by the entity's Id, so an entity loaded from an empty table
            // (Id null) identifies no existing card.
            sqlBuilder.SetWhere(tVIPMemberCardEntity.FieldId, tVIPMemberCardEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置tVIPMemberCard实体。
        /// </summary>
        /// <param name="sqlBuilder">动态SQL创建者。</param>
        /// <param name="tVIPMemberCardEntity">实体。</param>
        private void SetEntity(SQLBuilder sqlBuilder, tVIPMemberCardEntity tVIPMemberCardEntity)
        {
            // Writes 26 of the 33 mapped columns, leaving out Id and the six audit columns. Null
            // property values are passed to SetValue as they are.
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldCode, tVIPMemberCardEntity.Code);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldName, tVIPMemberCardEntity.Name);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldSortCode, tVIPMemberCardEntity.SortCode);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldEnabled, tVIPMemberCardEntity.Enabled);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldDeletionStateCode, tVIPMemberCardEntity.DeletionStateCode);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldDescription, tVIPMemberCardEntity.Description);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldCardno, tVIPMemberCardEntity.Cardno);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldOrderno, tVIPMemberCardEntity.Orderno);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldLastOrderno, tVIPMemberCardEntity.LastOrderno);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldPaymoney, tVIPMemberCardEntity.Paymoney);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldGivemoney, tVIPMemberCardEntity.Givemoney);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldBalancemoney, tVIPMemberCardEntity.Balancemoney);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldAllPaymoney, tVIPMemberCardEntity.AllPaymoney);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldAllGivemoney, tVIPMemberCardEntity.AllGivemoney);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldBdate, tVIPMemberCardEntity.Bdate);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldEdate, tVIPMemberCardEntity.Edate);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldIdname, tVIPMemberCardEntity.Idname);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldIdno, tVIPMemberCardEntity.Idno);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldKind_no, tVIPMemberCardEntity.Kind_no);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldMenberid, tVIPMemberCardEntity.Menberid);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldOprecord, tVIPMemberCardEntity.Oprecord);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldShangpinid, tVIPMemberCardEntity.Shangpinid);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldUploaded, tVIPMemberCardEntity.Uploaded);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldVctype, tVIPMemberCardEntity.Vctype);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldVn, tVIPMemberCardEntity.Vn);
            sqlBuilder.SetValue(tVIPMemberCardEntity.FieldState, tVIPMemberCardEntity.State);
        }

        /// <summary>
        /// 删除。
        /// </summary>
        /// <param name="id">主键。</param>
        /// <returns>影响的行数。</returns>
        public int Delete(int id)
        {
            // Removes rows by key through the base Delete, and returns the affected-row count
            // described in the summary.
            return this.Delete(new KeyValuePair<string, object>(tVIPMemberCardEntity.FieldId, id));
        }

        /// <summary>
        /// 获取 测试审计日志。
        /// </summary>
        /// <param name="newEntity">tVIPMemberCard实体。</param>
        /// <returns>测试审计日志。</returns>
        public string GetUpdateLog(tVIPMemberCardEntity newEntity)
        {
            // newEntity.Id must be set: a null Nullable<int> becomes an empty string here, which
            // int.Parse rejects. The stored row is reloaded on every call.
            tVIPMemberCardEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();

            // The type comparison is true unless newEntity is an instance of a subclass.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Type.GetProperties returns every public property, inherited ones included, so
                // BuildUpdateLog is called once for each of them, whether or not its value
                // changed.
                PropertyInfo[] properties = typeof(tVIPMemberCardEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object curValue = properties[i].GetValue(newEntity, null);
                    // The property name serves both as the logged field and as the key for
                    // GetPropertyName.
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
            // This entity is created only so that GetPropertyName can be called on it; its values
            // are never read.
            tVIPMemberCardEntity entity = new tVIPMemberCardEntity();

            // 找到原来的那个值
            object oldValue = this.GetProperty(id, parameter.Key);
            object curValue = parameter.Value;
            // parameter.Key is used as a column name in GetProperty and as a property name in
            // GetPropertyName. This works because each Field string equals its property name.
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
            // The stored row is loaded once for all parameters. If no row matches, every old value
            // comes back null.
            tVIPMemberCardEntity oldEntity = this.GetEntity(id);
            // Entries are logged in list order, and an empty list produces an empty string.
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The key must match a property of tVIPMemberCardEntity, or the GetValue call throws.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object curValue = parameter.Value;
                // Each entry adds whatever BuildUpdateLog returns for that key, its display name
                // and the old and new values.
                updateLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, curValue));
            }

            return updateLog.ToString();
        }
    }
}
