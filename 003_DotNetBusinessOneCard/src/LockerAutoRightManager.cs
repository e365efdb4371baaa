/*
 * Maps LockerAutoRightEntity rows to the database: Code, Name, Status, ActTime, Cardno, SortCode,
 * DeletionStateCode, Enabled and Description, plus the creator, modifier and timestamp columns.
 * Each write builds its statement through SQLBuilder, with SetEntity supplying the business
 * columns for both insert and update. Table name, "Id" key and identity mode are set on
 * BaseManager by the constructors. The identity mode, ReturnId and the database type then decide
 * in AddEntity where the key comes from and what string comes back. Lookups go through
 * GetDataTable, deletes through the base Delete, and change logs through BuildUpdateLog.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;

    public class LockerAutoRightManager : BaseManager, IBaseManager
    {
        public LockerAutoRightManager()
        {
            base.CurrentTableName = LockerAutoRightEntity.TableName;
            base.PrimaryKey = "Id";
            base.Identity = LockerAutoRightEntity.keyIsIdentity;
        }

        /// <summary>
        /// Does not chain to the parameterless constructor; no DbHelper or UserInfo is assigned, so
        /// both must be provided some other way before any database call.
        /// </summary>
        public LockerAutoRightManager(string tableName)
        {
            base.CurrentTableName = tableName;
            base.PrimaryKey = "Id";
            base.Identity = LockerAutoRightEntity.keyIsIdentity;
        }

        public LockerAutoRightManager(IDbHelper dbHelper) : this()
        {
            base.DbHelper = dbHelper;
        }

        public LockerAutoRightManager(BaseUserInfo userInfo) : this()
        {
            base.UserInfo = userInfo;
        }

        public LockerAutoRightManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            base.UserInfo = userInfo;
        }

        /// <summary>
        /// The chained constructors first set the entity's own table name, which is then replaced
        /// here.
        /// </summary>
        public LockerAutoRightManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            base.CurrentTableName = tableName;
        }

        /// <summary>
        /// Only stores the given table on the manager; nothing in this class reads it.
        /// </summary>
        public LockerAutoRightManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        public string Add(LockerAutoRightEntity lockerAutoRightEntity)
        {
            return this.AddEntity(lockerAutoRightEntity);
        }

        /// <summary>
        /// The two flags are written to the manager's state and remain for every later insert made
        /// through this instance.
        /// </summary>
        public string Add(LockerAutoRightEntity lockerAutoRightEntity, bool identity, bool returnId)
        {
            base.Identity = identity;
            base.ReturnId = returnId;
            return this.AddEntity(lockerAutoRightEntity);
        }

        public int Update(LockerAutoRightEntity lockerAutoRightEntity)
        {
            return this.UpdateEntity(lockerAutoRightEntity);
        }

        public LockerAutoRightEntity GetEntity(string id)
        {
            // The string is parsed before querying; a non-numeric id throws a FormatException and
            // a null id an ArgumentNullException.
            return this.GetEntity(int.Parse(id));
        }

        public LockerAutoRightEntity GetEntity(int id)
        {
            // Passes a single Id filter to GetDataTable and wraps the resulting table in a new
            // entity.
            return new LockerAutoRightEntity(this.GetDataTable(new KeyValuePair<string, object>(LockerAutoRightEntity.FieldId, id), 0, null));
        }

        public LockerAutoRightEntity GetEntityByCode(string code)
        {
            // Same as the Id lookup but filtered on the Code column.
            return new LockerAutoRightEntity(this.GetDataTable(new KeyValuePair<string, object>(LockerAutoRightEntity.FieldCode, code), 0, null));
        }

        public string AddEntity(LockerAutoRightEntity lockerAutoRightEntity)
        {
            string sequence = string.Empty;
            // Null and zero SortCode are treated alike. For example, a new row with SortCode 0
            // receives BaseClass.GetSequence(CurrentTableName), while SortCode 3 is kept.
            if ((lockerAutoRightEntity.SortCode.HasValue && (lockerAutoRightEntity.SortCode.GetValueOrDefault() == 0)) || !lockerAutoRightEntity.SortCode.HasValue)
            {
                lockerAutoRightEntity.SortCode = new int?(BaseClass.GetSequence(base.CurrentTableName));
            }
            // Identity and ReturnId are handed to SQLBuilder too, and BeginInsert is given the Id
            // column name, so the builder knows which column is the key.
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper, base.Identity, base.ReturnId);
            sqlBuilder.BeginInsert(base.CurrentTableName, LockerAutoRightEntity.FieldId);
            if (base.Identity)
            {
                // Without ReturnId on Oracle or SQL Server, the database computes the key. For a
                // table t1, Id is set to SEQ_T1.NEXTVAL on Oracle or NEXT VALUE FOR SEQ_T1 on SQL
                // Server. The entity is not updated with the key, and the returned string is
                // empty.
                if (!base.ReturnId && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
                {
                    if (base.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(LockerAutoRightEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(LockerAutoRightEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
                    }
                }
                else if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
                {
                    // With ReturnId on Oracle or SQL Server, a null Id is filled from
                    // BaseSequenceManager ahead of the insert. If the caller already set an Id, it
                    // is inserted and the return value stays empty.
                    int? id = lockerAutoRightEntity.Id;
                    if (!id.HasValue)
                    {
                        if (string.IsNullOrEmpty(sequence))
                        {
                            BaseSequenceManager manager = new BaseSequenceManager(base.DbHelper, base.Identity);
                            sequence = manager.GetSequence(base.CurrentTableName);
                        }
                        // The new key is stored back on the caller's entity; int.Parse throws if
                        // the sequence text is not an integer.
                        lockerAutoRightEntity.Id = new int?(int.Parse(sequence));
                    }
                    sqlBuilder.SetValue(LockerAutoRightEntity.FieldId, lockerAutoRightEntity.Id);
                }
            }
            else
            {
                // When the key is not an identity, the Id the caller supplied is written as given,
                // even when it is null.
                sqlBuilder.SetValue(LockerAutoRightEntity.FieldId, lockerAutoRightEntity.Id);
            }
            this.SetEntity(sqlBuilder, lockerAutoRightEntity);
            // Create and modify user columns are set only with a logged-in UserInfo; CreateOn and
            // ModifiedOn are set through SetDBNow in either case.
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerAutoRightEntity.FieldCreateUserId, base.UserInfo.Id);
                sqlBuilder.SetValue(LockerAutoRightEntity.FieldCreateBy, base.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerAutoRightEntity.FieldCreateOn);
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerAutoRightEntity.FieldModifiedUserId, base.UserInfo.Id);
                sqlBuilder.SetValue(LockerAutoRightEntity.FieldModifiedBy, base.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerAutoRightEntity.FieldModifiedOn);
            // On Access or MySQL with identity on, EndInsert's result is turned into the return
            // string. With identity on and a database type not matched earlier, no Id value is set
            // and the empty string is returned.
            if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.Access) || (base.DbHelper.CurrentDbType == CurrentDbType.MySql)))
            {
                sequence = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // Non-empty only for the Oracle/SQL Server ReturnId path with a null Id, or the
            // Access/MySQL identity path; other inserts return an empty string even when they
            // succeed.
            return sequence;
        }

        public int UpdateEntity(LockerAutoRightEntity lockerAutoRightEntity)
        {
            // Writes all SetEntity columns, so null properties overwrite stored values; Status,
            // ActTime and Cardno included. Creator columns keep their stored values, and the WHERE
            // clause is on Id.
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper);
            sqlBuilder.BeginUpdate(base.CurrentTableName);
            this.SetEntity(sqlBuilder, lockerAutoRightEntity);
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(LockerAutoRightEntity.FieldModifiedUserId, base.UserInfo.Id);
                sqlBuilder.SetValue(LockerAutoRightEntity.FieldModifiedBy, base.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(LockerAutoRightEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(LockerAutoRightEntity.FieldId, lockerAutoRightEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Shared by AddEntity and UpdateEntity; changing the column list here changes both
        /// statements. Id and audit columns are added by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, LockerAutoRightEntity lockerAutoRightEntity)
        {
            sqlBuilder.SetValue(LockerAutoRightEntity.FieldCode, lockerAutoRightEntity.Code);
            sqlBuilder.SetValue(LockerAutoRightEntity.FieldName, lockerAutoRightEntity.Name);
            sqlBuilder.SetValue(LockerAutoRightEntity.FieldStatus, lockerAutoRightEntity.Status);
            sqlBuilder.SetValue(LockerAutoRightEntity.FieldActTime, lockerAutoRightEntity.ActTime);
            sqlBuilder.SetValue(LockerAutoRightEntity.FieldCardno, lockerAutoRightEntity.Cardno);
            sqlBuilder.SetValue(LockerAutoRightEntity.FieldSortCode, lockerAutoRightEntity.SortCode);
            sqlBuilder.SetValue(LockerAutoRightEntity.FieldDeletionStateCode, lockerAutoRightEntity.DeletionStateCode);
            sqlBuilder.SetValue(LockerAutoRightEntity.FieldEnabled, lockerAutoRightEntity.Enabled);
            sqlBuilder.SetValue(LockerAutoRightEntity.FieldDescription, lockerAutoRightEntity.Description);
        }

        public int Delete(int id)
        {
            // Builds one Id condition and leaves the deletion itself to the base Delete overload.
            return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(LockerAutoRightEntity.FieldId, id) });
        }

        public string GetUpdateLog(LockerAutoRightEntity newEntity)
        {
            // Reads the stored row using the new entity's Id; with a null Id the string is empty,
            // and int.Parse throws a FormatException.
            LockerAutoRightEntity entity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // Property comparison runs only when the runtime types match and Equals reports the
            // objects unequal; otherwise an empty string is returned.
            if ((entity.GetType() == newEntity.GetType()) && !entity.Equals(newEntity))
            {
                // Loops over every public property reflection reports, giving BuildUpdateLog the
                // property name, its display name, the stored value and the new value.
                foreach (PropertyInfo info in typeof(LockerAutoRightEntity).GetProperties())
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
            // The fresh entity is only a source for GetPropertyName. The old value is read by
            // GetProperty with the same id and key, so the key must name both a stored value and a
            // property.
            LockerAutoRightEntity entity = new LockerAutoRightEntity();
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        public string GetUpdateLog(string id, System.Collections.Generic.List<KeyValuePair<string, object>> parameters)
        {
            // One row read for all pairs; an empty list returns an empty string.
            LockerAutoRightEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                // Reflection looks the key up case-sensitively among public properties; a key that
                // matches none makes GetProperty return null, and GetValue then throws a
                // NullReferenceException.
                object oldValue = entity.GetType().GetProperty(pair.Key).GetValue(entity, null);
                object newValue = pair.Value;
                builder.Append(base.BuildUpdateLog(pair.Key, entity.GetPropertyName(pair.Key), oldValue, newValue));
            }
            return builder.ToString();
        }
    }
}
