/*
 * Moves rows of one table to and from tYunPosComsumeEquipmentEntity objects. BaseManager supplies
 * the table name, the database helper and the user context, and the constructors fill these in.
 * Inserts go through AddEntity, which chooses how the Id is produced from Identity, ReturnId and
 * the database type. Updates go through UpdateEntity. Both share SetEntity for the business
 * columns and add the audit columns themselves. Reads build an entity from a DataTable filtered on
 * Id or Code, and the GetUpdateLog overloads compare stored values with new ones, so they only
 * show differences if called before the update is written.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;

    public class tYunPosComsumeEquipmentManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Sets the default table name and a primary key of "Id". Every other constructor except
        /// the table-name one chains here first.
        /// </summary>
        public tYunPosComsumeEquipmentManager()
        {
            base.CurrentTableName = tYunPosComsumeEquipmentEntity.TableName;
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so PrimaryKey is not assigned here and
        /// no DbHelper or UserInfo is given.
        /// </summary>
        public tYunPosComsumeEquipmentManager(string tableName)
        {
            base.CurrentTableName = tableName;
        }

        public tYunPosComsumeEquipmentManager(IDbHelper dbHelper) : this()
        {
            base.DbHelper = dbHelper;
        }

        public tYunPosComsumeEquipmentManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

        public tYunPosComsumeEquipmentManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// The chain runs down to the parameterless constructor first, so the default table name is
        /// set and then replaced by tableName.
        /// </summary>
        public tYunPosComsumeEquipmentManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// dtOptionInfo is stored on the base object; nothing in this class reads it.
        /// </summary>
        public tYunPosComsumeEquipmentManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        public string Add(tYunPosComsumeEquipmentEntity tYunPosComsumeEquipmentEntity)
        {
            return this.AddEntity(tYunPosComsumeEquipmentEntity);
        }

        /// <summary>
        /// Identity and ReturnId are written to shared base state, so they stay in effect for later
        /// Add calls on the same manager, not just this one.
        /// </summary>
        public string Add(tYunPosComsumeEquipmentEntity tYunPosComsumeEquipmentEntity, bool identity, bool returnId)
        {
            base.Identity = identity;
            base.ReturnId = returnId;
            return this.AddEntity(tYunPosComsumeEquipmentEntity);
        }

        /// <summary>
        /// Builds and runs one INSERT and returns a string id. It returns the EndInsert result for
        /// identity inserts on Access or SQLite, or the sequence text fetched for Oracle or SQL
        /// Server under ReturnId when Id was null. In every other case, including a caller-supplied
        /// Id, it returns an empty string.
        /// </summary>
        public string AddEntity(tYunPosComsumeEquipmentEntity tYunPosComsumeEquipmentEntity)
        {
            string str = string.Empty;
            int? nullable;
            nullable = tYunPosComsumeEquipmentEntity.SortCode;
            // A SortCode of null or 0 counts as unset and is replaced from BaseClass.GetSequence
            // for the current table, so an explicit 0 is never stored.
            if (!nullable.HasValue || (nullable.GetValueOrDefault() == 0))
            {
                tYunPosComsumeEquipmentEntity.SortCode = new int?(BaseClass.GetSequence(base.CurrentTableName));
            }
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper, base.Identity, base.ReturnId);
            sqlBuilder.BeginInsert(base.CurrentTableName, tYunPosComsumeEquipmentEntity.FieldId);
            if (base.Identity)
            {
                // ReturnId, or any database other than Oracle and SQL Server, takes this branch.
                // For those other databases the inner test fails and no Id column is set, which
                // leaves the value to the database.
                if (base.ReturnId || ((base.DbHelper.CurrentDbType != CurrentDbType.Oracle) && (base.DbHelper.CurrentDbType != CurrentDbType.SqlServer)))
                {
                    if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
                    {
                        nullable = tYunPosComsumeEquipmentEntity.Id;
                        // Only a null Id triggers a sequence fetch. str is always empty at this
                        // point, so the IsNullOrEmpty test always passes.
                        if (!nullable.HasValue)
                        {
                            if (string.IsNullOrEmpty(str))
                            {
                                BaseSequenceManager manager = new BaseSequenceManager(base.DbHelper, base.Identity);
                                str = manager.GetSequence(base.CurrentTableName);
                            }
                            // int.Parse throws FormatException if the sequence text is not an
                            // integer. The text stays in str and becomes the return value, because
                            // the EndInsert result is kept only for Access and SQLite.
                            tYunPosComsumeEquipmentEntity.Id = new int?(int.Parse(str));
                        }
                        sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldId, tYunPosComsumeEquipmentEntity.Id);
                    }
                }
                else
                {
                    // Without ReturnId on Oracle or SQL Server, the id is computed inside the
                    // INSERT from a sequence named SEQ_ plus the upper-cased table name. For a
                    // table named abc that gives "SEQ_ABC.NEXTVAL " or "NEXT VALUE FOR SEQ_ABC",
                    // and the method returns an empty string.
                    if (base.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tYunPosComsumeEquipmentEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tYunPosComsumeEquipmentEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
                    }
                }
            }
            else
            {
                // With Identity off, whatever Id the entity carries is written as is.
                sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldId, tYunPosComsumeEquipmentEntity.Id);
            }
            // User id and name audit columns are added only when UserInfo is set, but both
            // timestamps go through SetDBNow in every case.
            this.SetEntity(sqlBuilder, tYunPosComsumeEquipmentEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tYunPosComsumeEquipmentEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tYunPosComsumeEquipmentEntity.FieldModifiedOn);
            // Only identity inserts on Access or SQLite keep the EndInsert result as the returned
            // id.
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
            // Passes a single Id condition to the base Delete and returns its count unchanged.
            return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tYunPosComsumeEquipmentEntity.FieldId, id) });
        }

        public tYunPosComsumeEquipmentEntity GetEntity(string id)
        {
            // int.Parse throws on null, empty or non-numeric text, so callers must pass a numeric
            // id.
            return this.GetEntity(int.Parse(id));
        }

        public tYunPosComsumeEquipmentEntity GetEntity(int id)
        {
            // Reads through base GetDataTable with one Id condition and hands the whole table to
            // the entity constructor.
            return new tYunPosComsumeEquipmentEntity(base.GetDataTable(new KeyValuePair<string, object>(tYunPosComsumeEquipmentEntity.FieldId, id)));
        }

        public tYunPosComsumeEquipmentEntity GetEntityByCode(string code)
        {
            // Same as GetEntity(int) but filtered on the Code column.
            return new tYunPosComsumeEquipmentEntity(base.GetDataTable(new KeyValuePair<string, object>(tYunPosComsumeEquipmentEntity.FieldCode, code)));
        }

        public string GetUpdateLog(tYunPosComsumeEquipmentEntity newEntity)
        {
            // A null Id becomes an empty string here and int.Parse then throws, so the new entity
            // must carry an Id.
            tYunPosComsumeEquipmentEntity entity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // Nothing is logged unless both objects have the same runtime type and Equals reports
            // them different. In that case each public property adds one BuildUpdateLog fragment
            // labelled through GetPropertyName.
            if ((entity.GetType() == newEntity.GetType()) && !entity.Equals(newEntity))
            {
                foreach (PropertyInfo info in typeof(tYunPosComsumeEquipmentEntity).GetProperties())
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
            tYunPosComsumeEquipmentEntity entity = new tYunPosComsumeEquipmentEntity();
            // The old value is read by key through base GetProperty, while the fresh entity only
            // supplies the label for that key.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tYunPosComsumeEquipmentEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                // Each key must be a public property name of the entity. GetProperty returns null
                // for an unknown name, and the GetValue call then throws NullReferenceException.
                object oldValue = entity.GetType().GetProperty(pair.Key).GetValue(entity, null);
                object newValue = pair.Value;
                builder.Append(base.BuildUpdateLog(pair.Key, entity.GetPropertyName(pair.Key), oldValue, newValue));
            }
            return builder.ToString();
        }

        public int Update(tYunPosComsumeEquipmentEntity tYunPosComsumeEquipmentEntity)
        {
            return this.UpdateEntity(tYunPosComsumeEquipmentEntity);
        }

        /// <summary>
        /// Rewrites every SetEntity column plus the modify audit columns on the row whose Id
        /// matches the entity's Id, and never touches the create columns.
        /// </summary>
        public int UpdateEntity(tYunPosComsumeEquipmentEntity tYunPosComsumeEquipmentEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper);
            sqlBuilder.BeginUpdate(base.CurrentTableName);
            this.SetEntity(sqlBuilder, tYunPosComsumeEquipmentEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tYunPosComsumeEquipmentEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(tYunPosComsumeEquipmentEntity.FieldId, tYunPosComsumeEquipmentEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// The single list of business columns shared by insert and update, so a column added here
        /// reaches both statements; Id and the audit columns are handled by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tYunPosComsumeEquipmentEntity tYunPosComsumeEquipmentEntity)
        {
            sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldCode, tYunPosComsumeEquipmentEntity.Code);
            sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldName, tYunPosComsumeEquipmentEntity.Name);
            sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldEquipmentID, tYunPosComsumeEquipmentEntity.EquipmentID);
            sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldTYunPosComsumeID, tYunPosComsumeEquipmentEntity.TYunPosComsumeID);
            sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldEnabled, tYunPosComsumeEquipmentEntity.Enabled);
            sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldDeletionStateCode, tYunPosComsumeEquipmentEntity.DeletionStateCode);
            sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldSortCode, tYunPosComsumeEquipmentEntity.SortCode);
            sqlBuilder.SetValue(tYunPosComsumeEquipmentEntity.FieldDescription, tYunPosComsumeEquipmentEntity.Description);
        }
    }
}
