/*
 * Reads and writes rows of one table through SQLBuilder. It maps GuiGeGroupEntity's Code, Name,
 * Description, Enabled, DeletionStateCode and SortCode columns, plus creator, modifier and
 * timestamp columns. Constructors fix the table name, the "Id" key and the identity mode on the
 * BaseManager state. Add and Update route to AddEntity and UpdateEntity, which both fill the
 * business columns through SetEntity before adding audit values. Identity, ReturnId, DbHelper and
 * UserInfo live on the base and are read at insert time, so the three-argument Add changes them
 * for every later call on the same instance. The GetUpdateLog overloads load current values and
 * hand each old/new pair to BuildUpdateLog.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;

    public class GuiGeGroupManager : BaseManager, IBaseManager
    {
        public GuiGeGroupManager()
        {
            base.CurrentTableName = GuiGeGroupEntity.TableName;
            base.PrimaryKey = "Id";
            base.Identity = GuiGeGroupEntity.keyIsIdentity;
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one, so it sets only the table
        /// name, key and identity mode; DbHelper and UserInfo stay as the base leaves them.
        /// </summary>
        public GuiGeGroupManager(string tableName)
        {
            base.CurrentTableName = tableName;
            base.PrimaryKey = "Id";
            base.Identity = GuiGeGroupEntity.keyIsIdentity;
        }

        public GuiGeGroupManager(IDbHelper dbHelper) : this()
        {
            base.DbHelper = dbHelper;
        }

        public GuiGeGroupManager(BaseUserInfo userInfo) : this()
        {
            base.UserInfo = userInfo;
        }

        public GuiGeGroupManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            base.UserInfo = userInfo;
        }

        /// <summary>
        /// The chain runs the parameterless constructor first, so the entity's default table name
        /// is set and then replaced by tableName here.
        /// </summary>
        public GuiGeGroupManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            base.CurrentTableName = tableName;
        }

        public GuiGeGroupManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        public string Add(GuiGeGroupEntity guiGeGroupEntity)
        {
            return this.AddEntity(guiGeGroupEntity);
        }

        /// <summary>
        /// Identity and ReturnId are stored on the manager rather than passed to this insert alone,
        /// so they stay in force for later Add calls on this instance.
        /// </summary>
        public string Add(GuiGeGroupEntity guiGeGroupEntity, bool identity, bool returnId)
        {
            base.Identity = identity;
            base.ReturnId = returnId;
            return this.AddEntity(guiGeGroupEntity);
        }

        public int Update(GuiGeGroupEntity guiGeGroupEntity)
        {
            return this.UpdateEntity(guiGeGroupEntity);
        }

        /// <summary>
        /// int.Parse throws a FormatException for text that is not an integer and an
        /// ArgumentNullException for null, before any query runs.
        /// </summary>
        public GuiGeGroupEntity GetEntity(string id)
        {
            return this.GetEntity(int.Parse(id));
        }

        public GuiGeGroupEntity GetEntity(int id)
        {
            // The lookup passes one Id condition to GetDataTable and builds the entity from the
            // table it returns.
            return new GuiGeGroupEntity(this.GetDataTable(new KeyValuePair<string, object>(GuiGeGroupEntity.FieldId, id), 0, null));
        }

        public GuiGeGroupEntity GetEntityByCode(string code)
        {
            return new GuiGeGroupEntity(this.GetDataTable(new KeyValuePair<string, object>(GuiGeGroupEntity.FieldCode, code), 0, null));
        }

        public string AddEntity(GuiGeGroupEntity guiGeGroupEntity)
        {
            string sequence = string.Empty;
            // A null SortCode and a zero SortCode both count as not given. For example, null or 0
            // is replaced by BaseClass.GetSequence for the current table, while 7 is kept.
            if ((guiGeGroupEntity.SortCode.HasValue && (guiGeGroupEntity.SortCode.GetValueOrDefault() == 0)) || !guiGeGroupEntity.SortCode.HasValue)
            {
                guiGeGroupEntity.SortCode = new int?(BaseClass.GetSequence(base.CurrentTableName));
            }
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper, base.Identity, base.ReturnId);
            sqlBuilder.BeginInsert(base.CurrentTableName, GuiGeGroupEntity.FieldId);
            if (base.Identity)
            {
                // Without ReturnId on Oracle or SQL Server, the key is left to the database. For a
                // table named abc, the Id column gets SEQ_ABC.NEXTVAL on Oracle or NEXT VALUE FOR
                // SEQ_ABC on SQL Server. The entity's Id is not updated, and the method returns an
                // empty string.
                if (!base.ReturnId && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
                {
                    if (base.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(GuiGeGroupEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(GuiGeGroupEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
                    }
                }
                else if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
                {
                    // With ReturnId, the key is fetched before the insert so it can be returned;
                    // an Id the caller already set is inserted as is, and the return value then
                    // stays empty.
                    int? id = guiGeGroupEntity.Id;
                    if (!id.HasValue)
                    {
                        if (string.IsNullOrEmpty(sequence))
                        {
                            BaseSequenceManager manager = new BaseSequenceManager(base.DbHelper, base.Identity);
                            sequence = manager.GetSequence(base.CurrentTableName);
                        }
                        // The generated key is written back into the caller's entity, which
                        // therefore carries the new Id after the call; int.Parse throws if the
                        // sequence text is not an integer.
                        guiGeGroupEntity.Id = new int?(int.Parse(sequence));
                    }
                    sqlBuilder.SetValue(GuiGeGroupEntity.FieldId, guiGeGroupEntity.Id);
                }
            }
            else
            {
                // With identity off, the caller's Id is inserted unchanged, null included.
                sqlBuilder.SetValue(GuiGeGroupEntity.FieldId, guiGeGroupEntity.Id);
            }
            this.SetEntity(sqlBuilder, guiGeGroupEntity);
            // Creator and modifier user columns are filled only when a user is attached; both
            // timestamp columns are set by SetDBNow either way.
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(GuiGeGroupEntity.FieldCreateUserId, base.UserInfo.Id);
                sqlBuilder.SetValue(GuiGeGroupEntity.FieldCreateBy, base.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(GuiGeGroupEntity.FieldCreateOn);
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(GuiGeGroupEntity.FieldModifiedUserId, base.UserInfo.Id);
                sqlBuilder.SetValue(GuiGeGroupEntity.FieldModifiedBy, base.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(GuiGeGroupEntity.FieldModifiedOn);
            // On Access and MySQL with identity on, EndInsert's result is converted with ToString
            // and returned. With identity on and any other database type, neither branch above
            // sets an Id value, and the result is empty.
            if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.Access) || (base.DbHelper.CurrentDbType == CurrentDbType.MySql)))
            {
                sequence = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // The result is non-empty only on the Oracle/SQL Server ReturnId path with a null Id,
            // or on the Access/MySQL identity path.
            return sequence;
        }

        public int UpdateEntity(GuiGeGroupEntity guiGeGroupEntity)
        {
            // Every column from SetEntity is written, so a null property overwrites the stored
            // value. The creator columns are left alone, the row is matched by Id, and the int is
            // whatever EndUpdate returns.
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper);
            sqlBuilder.BeginUpdate(base.CurrentTableName);
            this.SetEntity(sqlBuilder, guiGeGroupEntity);
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(GuiGeGroupEntity.FieldModifiedUserId, base.UserInfo.Id);
                sqlBuilder.SetValue(GuiGeGroupEntity.FieldModifiedBy, base.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(GuiGeGroupEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(GuiGeGroupEntity.FieldId, guiGeGroupEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Used by both insert and update, so a column added here is written by both; the Id and
        /// audit columns are set by the callers instead.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, GuiGeGroupEntity guiGeGroupEntity)
        {
            sqlBuilder.SetValue(GuiGeGroupEntity.FieldCode, guiGeGroupEntity.Code);
            sqlBuilder.SetValue(GuiGeGroupEntity.FieldName, guiGeGroupEntity.Name);
            sqlBuilder.SetValue(GuiGeGroupEntity.FieldDescription, guiGeGroupEntity.Description);
            sqlBuilder.SetValue(GuiGeGroupEntity.FieldEnabled, guiGeGroupEntity.Enabled);
            sqlBuilder.SetValue(GuiGeGroupEntity.FieldDeletionStateCode, guiGeGroupEntity.DeletionStateCode);
            sqlBuilder.SetValue(GuiGeGroupEntity.FieldSortCode, guiGeGroupEntity.SortCode);
        }

        public int Delete(int id)
        {
            // Wraps the id in a one-element key/value array so the base Delete removes rows
            // matching that Id only.
            return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(GuiGeGroupEntity.FieldId, id) });
        }

        public string GetUpdateLog(GuiGeGroupEntity newEntity)
        {
            // A null Id becomes an empty string, which int.Parse inside GetEntity rejects with a
            // FormatException.
            GuiGeGroupEntity entity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // A log is built only when both objects have the same runtime type and Equals reports
            // them unequal; otherwise the result is an empty string.
            if ((entity.GetType() == newEntity.GetType()) && !entity.Equals(newEntity))
            {
                // Each public property found by reflection is passed to BuildUpdateLog with its
                // display name from GetPropertyName, stored value first and new value second.
                foreach (PropertyInfo info in typeof(GuiGeGroupEntity).GetProperties())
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
            // The blank entity serves only to look up the display name. The old value comes from
            // GetProperty by id and key, so the key must work both as the name given to
            // GetProperty and as a property name.
            GuiGeGroupEntity entity = new GuiGeGroupEntity();
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        public string GetUpdateLog(string id, System.Collections.Generic.List<KeyValuePair<string, object>> parameters)
        {
            // The row is loaded once for all pairs. An empty list yields an empty string.
            GuiGeGroupEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                // The property lookup is case-sensitive; a key with no matching public property
                // makes GetProperty return null, and the GetValue call then throws a
                // NullReferenceException.
                object oldValue = entity.GetType().GetProperty(pair.Key).GetValue(entity, null);
                object newValue = pair.Value;
                builder.Append(base.BuildUpdateLog(pair.Key, entity.GetPropertyName(pair.Key), oldValue, newValue));
            }
            return builder.ToString();
        }
    }
}
