/*
 * Moves rows of another table, one that carries a rebate, to and from tYunPosComsumeEntity
 * objects. The table name, database helper and user context live in BaseManager and are set by the
 * constructors. AddEntity decides how the Id is generated from Identity, ReturnId and the database
 * type before writing the shared columns from SetEntity and the audit columns. UpdateEntity writes
 * the same shared columns by Id. The read methods wrap a filtered DataTable in an entity, and
 * GetUpdateLog compares current stored values against proposed ones.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;

    public class tYunPosComsumeManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Sets the default table name and an "Id" primary key. Every constructor except the
        /// table-name one reaches this first.
        /// </summary>
        public tYunPosComsumeManager()
        {
            base.CurrentTableName = tYunPosComsumeEntity.TableName;
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// Skips the parameterless constructor, so PrimaryKey is not assigned and no helper or user
        /// is given.
        /// </summary>
        public tYunPosComsumeManager(string tableName)
        {
            base.CurrentTableName = tableName;
        }

        public tYunPosComsumeManager(IDbHelper dbHelper) : this()
        {
            base.DbHelper = dbHelper;
        }

        public tYunPosComsumeManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

        public tYunPosComsumeManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        public tYunPosComsumeManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// dtOptionInfo lands on the base object; no member here reads it.
        /// </summary>
        public tYunPosComsumeManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        public string Add(tYunPosComsumeEntity tYunPosComsumeEntity)
        {
            return this.AddEntity(tYunPosComsumeEntity);
        }

        /// <summary>
        /// These flags persist on the manager and affect any later Add call too.
        /// </summary>
        public string Add(tYunPosComsumeEntity tYunPosComsumeEntity, bool identity, bool returnId)
        {
            base.Identity = identity;
            base.ReturnId = returnId;
            return this.AddEntity(tYunPosComsumeEntity);
        }

        /// <summary>
        /// Returns the EndInsert result for identity inserts on Access or SQLite, or the sequence
        /// text fetched on Oracle or SQL Server under ReturnId with a null Id. Otherwise it returns
        /// an empty string.
        /// </summary>
        public string AddEntity(tYunPosComsumeEntity tYunPosComsumeEntity)
        {
            string str = string.Empty;
            int? nullable;
            nullable = tYunPosComsumeEntity.SortCode;
            // Null or 0 means unset, so a 0 SortCode is always replaced by BaseClass.GetSequence
            // for the table.
            if (!nullable.HasValue || (nullable.GetValueOrDefault() == 0))
            {
                tYunPosComsumeEntity.SortCode = new int?(BaseClass.GetSequence(base.CurrentTableName));
            }
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper, base.Identity, base.ReturnId);
            sqlBuilder.BeginInsert(base.CurrentTableName, tYunPosComsumeEntity.FieldId);
            if (base.Identity)
            {
                // Entered when ReturnId is on or the database is neither Oracle nor SQL Server. In
                // the latter case the inner test fails and the Id column is left out for the
                // database to fill.
                if (base.ReturnId || ((base.DbHelper.CurrentDbType != CurrentDbType.Oracle) && (base.DbHelper.CurrentDbType != CurrentDbType.SqlServer)))
                {
                    if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
                    {
                        nullable = tYunPosComsumeEntity.Id;
                        if (!nullable.HasValue)
                        {
                            if (string.IsNullOrEmpty(str))
                            {
                                BaseSequenceManager manager = new BaseSequenceManager(base.DbHelper, base.Identity);
                                str = manager.GetSequence(base.CurrentTableName);
                            }
                            // The sequence text must parse as an int or int.Parse throws
                            // FormatException. It is also what the method returns.
                            tYunPosComsumeEntity.Id = new int?(int.Parse(str));
                        }
                        sqlBuilder.SetValue(tYunPosComsumeEntity.FieldId, tYunPosComsumeEntity.Id);
                    }
                }
                else
                {
                    // For a table named abc the Id becomes "SEQ_ABC.NEXTVAL " on Oracle or "NEXT
                    // VALUE FOR SEQ_ABC" on SQL Server. The generated value is not returned.
                    if (base.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tYunPosComsumeEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tYunPosComsumeEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
                    }
                }
            }
            else
            {
                // Identity off means the entity's own Id is written unchanged.
                sqlBuilder.SetValue(tYunPosComsumeEntity.FieldId, tYunPosComsumeEntity.Id);
            }
            // When UserInfo is null the user id and name audit columns are omitted, but the
            // timestamps are always set.
            this.SetEntity(sqlBuilder, tYunPosComsumeEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tYunPosComsumeEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tYunPosComsumeEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tYunPosComsumeEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tYunPosComsumeEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tYunPosComsumeEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tYunPosComsumeEntity.FieldModifiedOn);
            // Keeps the EndInsert result only for identity inserts on Access or SQLite.
            if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.Access) || (base.DbHelper.CurrentDbType == CurrentDbType.SQLite)))
            {
                str = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return str;
        }

        public int Delete(int id)
        {
            return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tYunPosComsumeEntity.FieldId, id) });
        }

        public tYunPosComsumeEntity GetEntity(string id)
        {
            // Non-numeric, empty or null id text makes int.Parse throw.
            return this.GetEntity(int.Parse(id));
        }

        public tYunPosComsumeEntity GetEntity(int id)
        {
            // One Id condition goes to base GetDataTable, and the resulting table is passed whole
            // to the entity constructor.
            return new tYunPosComsumeEntity(base.GetDataTable(new KeyValuePair<string, object>(tYunPosComsumeEntity.FieldId, id)));
        }

        public tYunPosComsumeEntity GetEntityByCode(string code)
        {
            return new tYunPosComsumeEntity(base.GetDataTable(new KeyValuePair<string, object>(tYunPosComsumeEntity.FieldCode, code)));
        }

        public string GetUpdateLog(tYunPosComsumeEntity newEntity)
        {
            // With a null Id the text is empty and int.Parse throws, so newEntity must have an Id.
            tYunPosComsumeEntity entity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // Logs only when runtime types match and Equals says the objects differ. Then every
            // public property adds a BuildUpdateLog fragment.
            if ((entity.GetType() == newEntity.GetType()) && !entity.Equals(newEntity))
            {
                foreach (PropertyInfo info in typeof(tYunPosComsumeEntity).GetProperties())
                {
                    object oldValue = info.GetValue(entity, null);
                    object newValue = info.GetValue(newEntity, null);
                    builder.Append(base.BuildUpdateLog(info.Name, newEntity.GetPropertyName(info.Name), oldValue, newValue));
                }
            }
            return builder.ToString();
        }

        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tYunPosComsumeEntity entity = new tYunPosComsumeEntity();
            // Old value comes from base GetProperty by key; the new entity is used only to label
            // the key.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tYunPosComsumeEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                // An unknown key makes GetProperty return null, and GetValue then throws
                // NullReferenceException.
                object oldValue = entity.GetType().GetProperty(pair.Key).GetValue(entity, null);
                object newValue = pair.Value;
                builder.Append(base.BuildUpdateLog(pair.Key, entity.GetPropertyName(pair.Key), oldValue, newValue));
            }
            return builder.ToString();
        }

        public int Update(tYunPosComsumeEntity tYunPosComsumeEntity)
        {
            return this.UpdateEntity(tYunPosComsumeEntity);
        }

        /// <summary>
        /// Updates by the entity's Id, writing the SetEntity columns and modify audit columns while
        /// leaving the create columns as stored.
        /// </summary>
        public int UpdateEntity(tYunPosComsumeEntity tYunPosComsumeEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper);
            sqlBuilder.BeginUpdate(base.CurrentTableName);
            this.SetEntity(sqlBuilder, tYunPosComsumeEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tYunPosComsumeEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tYunPosComsumeEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tYunPosComsumeEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(tYunPosComsumeEntity.FieldId, tYunPosComsumeEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Shared by insert and update, so a column listed here is written by both. Id and audit
        /// columns are added by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tYunPosComsumeEntity tYunPosComsumeEntity)
        {
            sqlBuilder.SetValue(tYunPosComsumeEntity.FieldCode, tYunPosComsumeEntity.Code);
            sqlBuilder.SetValue(tYunPosComsumeEntity.FieldName, tYunPosComsumeEntity.Name);
            sqlBuilder.SetValue(tYunPosComsumeEntity.FieldRebate, tYunPosComsumeEntity.Rebate);
            sqlBuilder.SetValue(tYunPosComsumeEntity.FieldEnabled, tYunPosComsumeEntity.Enabled);
            sqlBuilder.SetValue(tYunPosComsumeEntity.FieldDeletionStateCode, tYunPosComsumeEntity.DeletionStateCode);
            sqlBuilder.SetValue(tYunPosComsumeEntity.FieldSortCode, tYunPosComsumeEntity.SortCode);
            sqlBuilder.SetValue(tYunPosComsumeEntity.FieldDescription, tYunPosComsumeEntity.Description);
        }
    }
}
