/*
 * Persists GuiGeEntity rows, each holding Code, Name, GroupID, Description, Enabled,
 * DeletionStateCode and SortCode plus audit columns, by filling a SQLBuilder and running insert,
 * update or delete. Construction fixes the target table, the "Id" key and whether the key is an
 * identity, all kept on BaseManager. Inserts read those settings, along with ReturnId and the
 * database type, to decide how the Id is produced and what string is returned. Reads build an
 * entity from GetDataTable results, and the GetUpdateLog overloads compare stored and proposed
 * values through BuildUpdateLog.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;

    public class GuiGeManager : BaseManager, IBaseManager
    {
        public GuiGeManager()
        {
            base.CurrentTableName = GuiGeEntity.TableName;
            base.PrimaryKey = "Id";
            base.Identity = GuiGeEntity.keyIsIdentity;
        }

        /// <summary>
        /// Unlike the other constructors, this one sets no DbHelper or UserInfo and does not chain
        /// to the parameterless one.
        /// </summary>
        public GuiGeManager(string tableName)
        {
            base.CurrentTableName = tableName;
            base.PrimaryKey = "Id";
            base.Identity = GuiGeEntity.keyIsIdentity;
        }

        public GuiGeManager(IDbHelper dbHelper) : this()
        {
            base.DbHelper = dbHelper;
        }

        public GuiGeManager(BaseUserInfo userInfo) : this()
        {
            base.UserInfo = userInfo;
        }

        public GuiGeManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            base.UserInfo = userInfo;
        }

        /// <summary>
        /// The default table name is set by the chained constructors and then overwritten with
        /// tableName.
        /// </summary>
        public GuiGeManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            base.CurrentTableName = tableName;
        }

        public GuiGeManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        public string Add(GuiGeEntity guiGeEntity)
        {
            return this.AddEntity(guiGeEntity);
        }

        /// <summary>
        /// Both flags persist on the instance after this call returns, so a plain Add afterwards
        /// uses them too.
        /// </summary>
        public string Add(GuiGeEntity guiGeEntity, bool identity, bool returnId)
        {
            base.Identity = identity;
            base.ReturnId = returnId;
            return this.AddEntity(guiGeEntity);
        }

        public int Update(GuiGeEntity guiGeEntity)
        {
            return this.UpdateEntity(guiGeEntity);
        }

        public GuiGeEntity GetEntity(string id)
        {
            // Parsing happens before the query: a non-integer string throws a FormatException and
            // null throws an ArgumentNullException.
            return this.GetEntity(int.Parse(id));
        }

        public GuiGeEntity GetEntity(int id)
        {
            return new GuiGeEntity(this.GetDataTable(new KeyValuePair<string, object>(GuiGeEntity.FieldId, id), 0, null));
        }

        public GuiGeEntity GetEntityByCode(string code)
        {
            // Filters GetDataTable on the Code column instead of Id and builds the entity from the
            // returned table.
            return new GuiGeEntity(this.GetDataTable(new KeyValuePair<string, object>(GuiGeEntity.FieldCode, code), 0, null));
        }

        public string AddEntity(GuiGeEntity guiGeEntity)
        {
            string sequence = string.Empty;
            // The test amounts to "SortCode is null or 0". Either case is filled from
            // BaseClass.GetSequence keyed by the table name, and any other value, e.g. 12, is
            // inserted as given.
            if ((guiGeEntity.SortCode.HasValue && (guiGeEntity.SortCode.GetValueOrDefault() == 0)) || !guiGeEntity.SortCode.HasValue)
            {
                guiGeEntity.SortCode = new int?(BaseClass.GetSequence(base.CurrentTableName));
            }
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper, base.Identity, base.ReturnId);
            sqlBuilder.BeginInsert(base.CurrentTableName, GuiGeEntity.FieldId);
            if (base.Identity)
            {
                // On Oracle or SQL Server without ReturnId, the Id column gets a sequence
                // expression named after the upper-cased table: for a table xyz, SEQ_XYZ.NEXTVAL
                // on Oracle or NEXT VALUE FOR SEQ_XYZ on SQL Server. The database fills the key,
                // so nothing is returned.
                if (!base.ReturnId && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
                {
                    if (base.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(GuiGeEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(GuiGeEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
                    }
                }
                else if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
                {
                    // With ReturnId on these two databases, a missing Id is taken from
                    // BaseSequenceManager before the insert; a caller-supplied Id is kept and the
                    // return value stays empty.
                    int? id = guiGeEntity.Id;
                    if (!id.HasValue)
                    {
                        if (string.IsNullOrEmpty(sequence))
                        {
                            BaseSequenceManager manager = new BaseSequenceManager(base.DbHelper, base.Identity);
                            sequence = manager.GetSequence(base.CurrentTableName);
                        }
                        // Mutates the passed entity, so after Add the caller's object holds the
                        // key that was inserted.
                        guiGeEntity.Id = new int?(int.Parse(sequence));
                    }
                    sqlBuilder.SetValue(GuiGeEntity.FieldId, guiGeEntity.Id);
                }
            }
            else
            {
                // Identity off means the key comes only from the caller, and a null Id is inserted
                // as null.
                sqlBuilder.SetValue(GuiGeEntity.FieldId, guiGeEntity.Id);
            }
            this.SetEntity(sqlBuilder, guiGeEntity);
            // Creator and modifier columns are set only if UserInfo is present; the two timestamp
            // columns are set by SetDBNow regardless.
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(GuiGeEntity.FieldCreateUserId, base.UserInfo.Id);
                sqlBuilder.SetValue(GuiGeEntity.FieldCreateBy, base.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(GuiGeEntity.FieldCreateOn);
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(GuiGeEntity.FieldModifiedUserId, base.UserInfo.Id);
                sqlBuilder.SetValue(GuiGeEntity.FieldModifiedBy, base.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(GuiGeEntity.FieldModifiedOn);
            // Access and MySQL return the inserted key through EndInsert, whose result becomes the
            // method's string. Other database types with identity on get no Id value from this
            // method and return an empty string.
            if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.Access) || (base.DbHelper.CurrentDbType == CurrentDbType.MySql)))
            {
                sequence = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return sequence;
        }

        public int UpdateEntity(GuiGeEntity guiGeEntity)
        {
            // Update touches the SetEntity columns, the modifier columns and ModifiedOn, but not
            // the creator columns. The row is matched on the entity's Id, and EndUpdate's int is
            // returned.
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper);
            sqlBuilder.BeginUpdate(base.CurrentTableName);
            this.SetEntity(sqlBuilder, guiGeEntity);
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(GuiGeEntity.FieldModifiedUserId, base.UserInfo.Id);
                sqlBuilder.SetValue(GuiGeEntity.FieldModifiedBy, base.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(GuiGeEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(GuiGeEntity.FieldId, guiGeEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// The single list of business columns for both insert and update; GroupID is written like
        /// the others, so a null GroupID on update overwrites the stored value.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, GuiGeEntity guiGeEntity)
        {
            sqlBuilder.SetValue(GuiGeEntity.FieldCode, guiGeEntity.Code);
            sqlBuilder.SetValue(GuiGeEntity.FieldName, guiGeEntity.Name);
            sqlBuilder.SetValue(GuiGeEntity.FieldGroupID, guiGeEntity.GroupID);
            sqlBuilder.SetValue(GuiGeEntity.FieldDescription, guiGeEntity.Description);
            sqlBuilder.SetValue(GuiGeEntity.FieldEnabled, guiGeEntity.Enabled);
            sqlBuilder.SetValue(GuiGeEntity.FieldDeletionStateCode, guiGeEntity.DeletionStateCode);
            sqlBuilder.SetValue(GuiGeEntity.FieldSortCode, guiGeEntity.SortCode);
        }

        public int Delete(int id)
        {
            // Delegates to the base Delete with a single Id condition.
            return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(GuiGeEntity.FieldId, id) });
        }

        public string GetUpdateLog(GuiGeEntity newEntity)
        {
            // The stored row is loaded by the new entity's Id; a null Id becomes an empty string,
            // and int.Parse then throws a FormatException.
            GuiGeEntity entity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // When the runtime types differ, or Equals reports the two equal, no property is
            // compared and an empty string is returned.
            if ((entity.GetType() == newEntity.GetType()) && !entity.Equals(newEntity))
            {
                foreach (PropertyInfo info in typeof(GuiGeEntity).GetProperties())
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
            // No row is loaded here. The blank entity only supplies the display name, while
            // GetProperty reads the stored value for this id and key.
            GuiGeEntity entity = new GuiGeEntity();
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        public string GetUpdateLog(string id, System.Collections.Generic.List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored row once and appends one BuildUpdateLog result per pair, in list
            // order; an empty list gives an empty string.
            GuiGeEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                // Keys are matched to public property names by case-sensitive reflection; an
                // unknown key leaves GetProperty returning null, so GetValue throws a
                // NullReferenceException.
                object oldValue = entity.GetType().GetProperty(pair.Key).GetValue(entity, null);
                object newValue = pair.Value;
                builder.Append(base.BuildUpdateLog(pair.Key, entity.GetPropertyName(pair.Key), oldValue, newValue));
            }
            return builder.ToString();
        }
    }
}
