/*
 * Maps room-use main records between tRoomUseInMainEntity objects and a database table, and builds
 * change-log text. Inserts and updates go through SQLBuilder: AddEntity or UpdateEntity opens the
 * statement, SetEntity writes the business columns, the caller adds audit columns, and End* runs
 * it. The Identity and ReturnId flags on the base manager pick how AddEntity fills the key.
 * GetEntity and GetEntityByCode read a row into an entity, and the GetUpdateLog overloads compare
 * stored values with new ones through BuildUpdateLog.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Only the table name, key column "Id" and the Identity flag are set here; the connection and
    /// user come from the other constructors or the base class.
    /// </summary>
    public class tRoomUseInMainManager : BaseManager, IBaseManager
    {
        public tRoomUseInMainManager()
        {
            base.CurrentTableName = tRoomUseInMainEntity.TableName;
            base.PrimaryKey = "Id";
            base.Identity = tRoomUseInMainEntity.keyIsIdentity;
        }

        /// <summary>
        /// Uses the same key settings as the default constructor but targets another table name,
        /// for a table with the same column layout.
        /// </summary>
        public tRoomUseInMainManager(string tableName)
        {
            base.CurrentTableName = tableName;
            base.PrimaryKey = "Id";
            base.Identity = tRoomUseInMainEntity.keyIsIdentity;
        }

        public tRoomUseInMainManager(IDbHelper dbHelper) : this()
        {
            base.DbHelper = dbHelper;
        }

        public tRoomUseInMainManager(BaseUserInfo userInfo) : this()
        {
            base.UserInfo = userInfo;
        }

        public tRoomUseInMainManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            base.UserInfo = userInfo;
        }

        /// <summary>
        /// The table name is assigned after the chained constructors run, so it replaces the
        /// default table name they set.
        /// </summary>
        public tRoomUseInMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            base.CurrentTableName = tableName;
        }

        public tRoomUseInMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        public string Add(tRoomUseInMainEntity tRoomUseInMainEntity)
        {
            return this.AddEntity(tRoomUseInMainEntity);
        }

        /// <summary>
        /// The flags are stored on the manager, so they stay in effect for later calls on the same
        /// instance.
        /// </summary>
        public string Add(tRoomUseInMainEntity tRoomUseInMainEntity, bool identity, bool returnId)
        {
            base.Identity = identity;
            base.ReturnId = returnId;
            return this.AddEntity(tRoomUseInMainEntity);
        }

        public int Update(tRoomUseInMainEntity tRoomUseInMainEntity)
        {
            return this.UpdateEntity(tRoomUseInMainEntity);
        }

        public int Delete(string id)
        {
            // Builds a one-pair condition on the Id column and passes it to the base Delete.
            return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUseInMainEntity.FieldId, id) });
        }

        /// <summary>
        /// Returns the key of the new row: the caller's Id, a new GUID, a sequence value or the
        /// value EndInsert returns, depending on the branch taken.
        /// </summary>
        public string AddEntity(tRoomUseInMainEntity tRoomUseInMainEntity)
        {
            string str = string.Empty;
            base.Identity = false;
            int? sortCode = tRoomUseInMainEntity.SortCode;
            // A missing SortCode and a SortCode of 0 are both replaced, so a SortCode of 0 becomes
            // the next sequence value for the current table.
            if (!sortCode.HasValue || (sortCode == 0))
            {
                tRoomUseInMainEntity.SortCode = new int?(BaseClass.GetSequence(base.CurrentTableName));
            }
            // The caller's Id is kept as the return value in case none of the branches below
            // changes it.
            if (tRoomUseInMainEntity.Id != null)
            {
                str = tRoomUseInMainEntity.Id;
            }
            SQLBuilder builder = new SQLBuilder(base.DbHelper, base.Identity, base.ReturnId);
            builder.BeginInsert(base.CurrentTableName, tRoomUseInMainEntity.FieldId);
            if (!base.Identity)
            {
                // When the caller gave no Id, a new GUID is made and written back to the entity,
                // so the caller's object holds the stored key afterwards.
                if (string.IsNullOrEmpty(tRoomUseInMainEntity.Id))
                {
                    str = BaseBusinessLogic.NewGuid();
                    tRoomUseInMainEntity.Id = str;
                }
                builder.SetValue(tRoomUseInMainEntity.FieldId, tRoomUseInMainEntity.Id, null);
            }
            else if (!base.ReturnId && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.DB2)))
            {
                // The key is left to a database sequence named from the upper-cased table name, so
                // a table "roomuse" uses SEQ_ROOMUSE.NEXTVAL. The value is not read back, and str
                // keeps whatever the caller supplied.
                if (base.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    builder.SetFormula(tRoomUseInMainEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (base.DbHelper.CurrentDbType == CurrentDbType.DB2)
                {
                    builder.SetFormula(tRoomUseInMainEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
                }
            }
            else if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.DB2)))
            {
                // When the new key must be returned, the next sequence value is fetched through
                // BaseSequenceManager before the insert, so the method already knows it.
                if (string.IsNullOrEmpty(tRoomUseInMainEntity.Id))
                {
                    if (string.IsNullOrEmpty(str))
                    {
                        BaseSequenceManager manager = new BaseSequenceManager(base.DbHelper, base.Identity);
                        str = manager.GetSequence(base.CurrentTableName);
                    }
                    tRoomUseInMainEntity.Id = str;
                }
                builder.SetValue(tRoomUseInMainEntity.FieldId, tRoomUseInMainEntity.Id, null);
            }
            // Business columns are written before the audit columns, which are added only on
            // insert.
            this.SetEntity(builder, tRoomUseInMainEntity);
            // Without a current user, the creator id and name columns are left out of the insert,
            // but the creation time is still stamped.
            if (base.UserInfo != null)
            {
                builder.SetValue(tRoomUseInMainEntity.FieldCreateUserId, base.UserInfo.Id, null);
                builder.SetValue(tRoomUseInMainEntity.FieldCreateBy, base.UserInfo.RealName, null);
            }
            builder.SetDBNow(tRoomUseInMainEntity.FieldCreateOn);
            if (base.UserInfo != null)
            {
                builder.SetValue(tRoomUseInMainEntity.FieldModifiedUserId, base.UserInfo.Id, null);
                builder.SetValue(tRoomUseInMainEntity.FieldModifiedBy, base.UserInfo.RealName, null);
            }
            builder.SetDBNow(tRoomUseInMainEntity.FieldModifiedOn);
            // On SQL Server and Access with Identity set, the value returned by EndInsert is
            // turned into a string and becomes the returned key.
            if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.SqlServer) || (base.DbHelper.CurrentDbType == CurrentDbType.Access)))
            {
                str = builder.EndInsert().ToString();
                return str;
            }
            builder.EndInsert();
            return str;
        }

        /// <summary>
        /// Sets every business column, SortCode included, so a null SortCode on the entity is
        /// written as is, and the modifier columns. The creator columns are left unchanged. Returns
        /// the int from EndUpdate.
        /// </summary>
        public int UpdateEntity(tRoomUseInMainEntity tRoomUseInMainEntity)
        {
            SQLBuilder builder = new SQLBuilder(base.DbHelper);
            builder.BeginUpdate(base.CurrentTableName);
            this.SetEntity(builder, tRoomUseInMainEntity);
            if (base.UserInfo != null)
            {
                builder.SetValue(tRoomUseInMainEntity.FieldModifiedUserId, base.UserInfo.Id, null);
                builder.SetValue(tRoomUseInMainEntity.FieldModifiedBy, base.UserInfo.RealName, null);
            }
            builder.SetDBNow(tRoomUseInMainEntity.FieldModifiedOn);
            // Only the row whose Id matches the entity's Id is updated.
            builder.SetWhere(tRoomUseInMainEntity.FieldId, tRoomUseInMainEntity.Id, null, " AND ");
            return builder.EndUpdate();
        }

        public tRoomUseInMainEntity GetEntity(string id)
        {
            // The row is selected by the Id column, and the resulting DataTable is handed to the
            // entity constructor to fill the properties.
            return new tRoomUseInMainEntity(this.GetDataTable(new KeyValuePair<string, object>(tRoomUseInMainEntity.FieldId, id), 0, null));
        }

        public tRoomUseInMainEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but keyed on the Code column.
            return new tRoomUseInMainEntity(this.GetDataTable(new KeyValuePair<string, object>(tRoomUseInMainEntity.FieldCode, code), 0, null));
        }

        public string GetUpdateLog(tRoomUseInMainEntity newEntity)
        {
            // Loads the stored version of the row. A null Id on newEntity makes the ToString call
            // throw.
            tRoomUseInMainEntity entity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // A newEntity of a derived type fails this check, and the method returns an empty
            // string.
            if (entity.GetType() == newEntity.GetType())
            {
                if (!entity.Equals(newEntity))
                {
                    // When the entities differ, each public property of tRoomUseInMainEntity is
                    // passed to BuildUpdateLog with its old and new value, and the pieces are
                    // joined in property order.
                    foreach (PropertyInfo info in typeof(tRoomUseInMainEntity).GetProperties())
                    {
                        object oldValue = info.GetValue(entity, null);
                        object obj = info.GetValue(newEntity, null);
                        builder.Append(base.BuildUpdateLog(info.Name, newEntity.GetPropertyName(info.Name), oldValue, obj));
                    }
                }
                return builder.ToString();
            }
            return string.Empty;
        }

        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tRoomUseInMainEntity entity = new tRoomUseInMainEntity();
            // Only the one stored column is read through GetProperty. The blank entity serves just
            // to look up the display name of the key.
            object oldValue = base.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tRoomUseInMainEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                // Each key must match a property name on the entity exactly. An unknown key makes
                // GetProperty return null, and the GetValue call then throws.
                object oldValue = entity.GetType().GetProperty(pair.Key).GetValue(entity, null);
                object newValue = pair.Value;
                builder.Append(base.BuildUpdateLog(pair.Key, entity.GetPropertyName(pair.Key), oldValue, newValue));
            }
            return builder.ToString();
        }

        /// <summary>
        /// Shared by insert and update, so a new column must be added here to be saved by both.
        /// Every value goes through SetValue with a null third argument.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomUseInMainEntity tRoomUseInMainEntity)
        {
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldCode, tRoomUseInMainEntity.Code, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldName, tRoomUseInMainEntity.Name, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldUserNM, tRoomUseInMainEntity.UserNM, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldUserPhone, tRoomUseInMainEntity.UserPhone, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldUserID, tRoomUseInMainEntity.UserID, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldUserMoney, tRoomUseInMainEntity.UserMoney, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldMerchantID, tRoomUseInMainEntity.MerchantID, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldTMobileBillMainID, tRoomUseInMainEntity.TMobileBillMainID, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldLoginDate, tRoomUseInMainEntity.LoginDate, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldOrderno, tRoomUseInMainEntity.Orderno, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldValidRoomCount, tRoomUseInMainEntity.ValidRoomCount, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldState, tRoomUseInMainEntity.State, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldEnabled, tRoomUseInMainEntity.Enabled, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldDeletionStateCode, tRoomUseInMainEntity.DeletionStateCode, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldSortCode, tRoomUseInMainEntity.SortCode, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldDescription, tRoomUseInMainEntity.Description, null);
            sqlBuilder.SetValue(tRoomUseInMainEntity.FieldName2, tRoomUseInMainEntity.Name2, null);
        }
    }
}
