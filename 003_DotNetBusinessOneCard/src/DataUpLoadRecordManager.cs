/*
 * Persists data upload records, whose columns include a table name, operation type and time, state
 * and try count, through the inherited BaseManager helpers and SQLBuilder. The constructors set
 * the table, the "Id" key and the identity flag that AddEntity reads. AddEntity and UpdateEntity
 * share SetEntity for the business columns and add creator or modifier columns from UserInfo. How
 * the key is written on insert depends on Identity, ReturnId and the database type. The
 * GetUpdateLog overloads read the stored values and hand old and new pairs to BuildUpdateLog.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;

    public class DataUpLoadRecordManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// The defaults here reach every constructor except the tableName one, which repeats them
        /// for a caller-chosen table.
        /// </summary>
        public DataUpLoadRecordManager()
        {
            base.CurrentTableName = DataUpLoadRecordEntity.TableName;
            this.PrimaryKey = "Id";
            base.Identity = DataUpLoadRecordEntity.keyIsIdentity;
        }

        public DataUpLoadRecordManager(string tableName)
        {
            base.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            base.Identity = DataUpLoadRecordEntity.keyIsIdentity;
        }

        public DataUpLoadRecordManager(IDbHelper dbHelper) : this()
        {
            base.DbHelper = dbHelper;
        }

        public DataUpLoadRecordManager(BaseUserInfo userInfo) : this()
        {
            base.UserInfo = userInfo;
        }

        public DataUpLoadRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            base.UserInfo = userInfo;
        }

        public DataUpLoadRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Applied last in the chain, so it overrides the entity's default table name.
            base.CurrentTableName = tableName;
        }

        public DataUpLoadRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        public string Add(DataUpLoadRecordEntity dataUpLoadRecordEntity)
        {
            return this.AddEntity(dataUpLoadRecordEntity);
        }

        /// <summary>
        /// The flags passed here are stored on the manager and keep applying to later inserts.
        /// </summary>
        public string Add(DataUpLoadRecordEntity dataUpLoadRecordEntity, bool identity, bool returnId)
        {
            base.Identity = identity;
            base.ReturnId = returnId;
            return this.AddEntity(dataUpLoadRecordEntity);
        }

        /// <summary>
        /// The result is the sequence string fetched for a missing Id when Identity and ReturnId
        /// are on with Oracle or SQL Server, or the EndInsert result for identity inserts on Access
        /// or SQL Server CE. Otherwise it is an empty string, including when a preset Id is used.
        /// </summary>
        public string AddEntity(DataUpLoadRecordEntity dataUpLoadRecordEntity)
        {
            string arg = string.Empty;
            // Zero counts as unset: a SortCode of 0 or null takes the next BaseClass.GetSequence
            // value for the current table.
            if ((dataUpLoadRecordEntity.SortCode == null) || ((dataUpLoadRecordEntity.SortCode == 0) && (dataUpLoadRecordEntity.SortCode != null)))
            {
                dataUpLoadRecordEntity.SortCode = new int?(BaseClass.GetSequence(base.CurrentTableName));
            }
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper, base.Identity, base.ReturnId);
            sqlBuilder.BeginInsert(base.CurrentTableName, DataUpLoadRecordEntity.FieldId);
            if (!base.Identity)
            {
                // With Identity off, the Id already on the entity is inserted as given.
                sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldId, dataUpLoadRecordEntity.Id, null);
            }
            else if (!base.ReturnId && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
            {
                // With Identity on and ReturnId off, the INSERT itself draws the key from SEQ_
                // plus the upper-cased table name, so the caller gets no Id back. For table xyz
                // that is SEQ_XYZ.NEXTVAL on Oracle or NEXT VALUE FOR SEQ_XYZ on SQL Server.
                if (base.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    sqlBuilder.SetFormula(DataUpLoadRecordEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                {
                    sqlBuilder.SetFormula(DataUpLoadRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
                }
            }
            else if ((base.Identity && (base.DbHelper.CurrentDbType == CurrentDbType.Oracle)) || (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
            {
                // With both flags on for Oracle or SQL Server, a missing Id is fetched from
                // BaseSequenceManager before the insert and written as a literal, and that string
                // is what AddEntity returns.
                if (dataUpLoadRecordEntity.Id == null)
                {
                    if (string.IsNullOrEmpty(arg))
                    {
                        BaseSequenceManager manager = new BaseSequenceManager(base.DbHelper, base.Identity);
                        arg = manager.GetSequence(base.CurrentTableName);
                    }
                    // int.Parse throws if the fetched sequence is not an Int32 number.
                    dataUpLoadRecordEntity.Id = new int?(int.Parse(arg));
                }
                sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldId, dataUpLoadRecordEntity.Id, null);
            }
            this.SetEntity(sqlBuilder, dataUpLoadRecordEntity);
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldCreateUserId, base.UserInfo.Id, null);
                sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldCreateBy, base.UserInfo.RealName, null);
            }
            // Creation and modification times are set through SetDBNow even when UserInfo is null
            // and the user columns are skipped.
            sqlBuilder.SetDBNow(DataUpLoadRecordEntity.FieldCreateOn);
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldModifiedUserId, base.UserInfo.Id, null);
                sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldModifiedBy, base.UserInfo.RealName, null);
            }
            sqlBuilder.SetDBNow(DataUpLoadRecordEntity.FieldModifiedOn);
            // Only identity inserts on Access or SQL Server CE keep EndInsert's result as the
            // return value.
            if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.Access) || (base.DbHelper.CurrentDbType == CurrentDbType.SqlServerCe)))
            {
                arg = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return arg;
        }

        /// <summary>
        /// Deletes by Id through the inherited Delete with one key-value condition.
        /// </summary>
        public int Delete(int id)
        {
            KeyValuePair<string, object>[] parameters = new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(DataUpLoadRecordEntity.FieldId, id) };
            return base.Delete(parameters);
        }

        /// <summary>
        /// A non-numeric id makes int.Parse throw before any query runs.
        /// </summary>
        public DataUpLoadRecordEntity GetEntity(string id)
        {
            return this.GetEntity(int.Parse(id));
        }

        public DataUpLoadRecordEntity GetEntity(int id)
        {
            return new DataUpLoadRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(DataUpLoadRecordEntity.FieldId, id), 0, null));
        }

        public DataUpLoadRecordEntity GetEntityByCode(string code)
        {
            return new DataUpLoadRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(DataUpLoadRecordEntity.FieldCode, code), 0, null));
        }

        public string GetUpdateLog(DataUpLoadRecordEntity newEntity)
        {
            // newEntity.Id must be set; a null Id becomes an empty string, which int.Parse
            // rejects. If Equals finds no difference, nothing is logged. Otherwise each public
            // property of the type is compared through BuildUpdateLog.
            DataUpLoadRecordEntity entity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            if ((entity.GetType() == newEntity.GetType()) && !entity.Equals(newEntity))
            {
                PropertyInfo[] properties = typeof(DataUpLoadRecordEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(entity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    builder.Append(base.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return builder.ToString();
        }

        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            DataUpLoadRecordEntity entity = new DataUpLoadRecordEntity();
            // The previous value comes straight from the stored row via GetProperty; the new
            // entity is used only to look up the key's display name.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One read of the stored record serves all pairs. A key that is not a public property
            // name makes GetProperty return null, and GetValue then throws.
            DataUpLoadRecordEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                object oldValue = entity.GetType().GetProperty(pair.Key).GetValue(entity, null);
                object newValue = pair.Value;
                builder.Append(base.BuildUpdateLog(pair.Key, entity.GetPropertyName(pair.Key), oldValue, newValue));
            }
            return builder.ToString();
        }

        public int Update(DataUpLoadRecordEntity dataUpLoadRecordEntity)
        {
            return this.UpdateEntity(dataUpLoadRecordEntity);
        }

        public int UpdateEntity(DataUpLoadRecordEntity dataUpLoadRecordEntity)
        {
            // Updates every SetEntity column from the passed entity plus the modifier columns,
            // matching on Id alone; creation columns keep their inserted values.
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper);
            sqlBuilder.BeginUpdate(base.CurrentTableName);
            this.SetEntity(sqlBuilder, dataUpLoadRecordEntity);
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldModifiedUserId, base.UserInfo.Id, null);
                sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldModifiedBy, base.UserInfo.RealName, null);
            }
            sqlBuilder.SetDBNow(DataUpLoadRecordEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(DataUpLoadRecordEntity.FieldId, dataUpLoadRecordEntity.Id, null, " AND ");
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// This column list is shared by insert and update; Id and the audit columns are set by the
        /// callers instead.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, DataUpLoadRecordEntity dataUpLoadRecordEntity)
        {
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldCode, dataUpLoadRecordEntity.Code, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldName, dataUpLoadRecordEntity.Name, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldTID, dataUpLoadRecordEntity.TID, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldTID2, dataUpLoadRecordEntity.TID2, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldTID3, dataUpLoadRecordEntity.TID3, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldTablenm, dataUpLoadRecordEntity.Tablenm, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldOperType, dataUpLoadRecordEntity.OperType, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldOperDT, dataUpLoadRecordEntity.OperDT, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldOperState, dataUpLoadRecordEntity.OperState, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldOperStateDes, dataUpLoadRecordEntity.OperStateDes, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldTryTimes, dataUpLoadRecordEntity.TryTimes, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldShowHint, dataUpLoadRecordEntity.ShowHint, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldEnabled, dataUpLoadRecordEntity.Enabled, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldDeletionStateCode, dataUpLoadRecordEntity.DeletionStateCode, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldSortCode, dataUpLoadRecordEntity.SortCode, null);
            sqlBuilder.SetValue(DataUpLoadRecordEntity.FieldDescription, dataUpLoadRecordEntity.Description, null);
        }
    }
}
