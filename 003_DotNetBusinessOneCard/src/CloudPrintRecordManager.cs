/*
 * Stores and reads cloud print records in one table through the inherited BaseManager helpers and
 * SQLBuilder. Constructors fix the table name, the "Id" key and whether that key is
 * database-generated. AddEntity and UpdateEntity then build INSERT and UPDATE statements whose
 * business columns all come from SetEntity, and they add audit columns from UserInfo. AddEntity
 * decides how Id gets its value from the Identity and ReturnId flags and the database type. The
 * GetUpdateLog overloads pair stored values with new ones for BuildUpdateLog.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;

    public class CloudPrintRecordManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Every constructor except the tableName one chains here, so they all share this table
        /// name, key and identity setting.
        /// </summary>
        public CloudPrintRecordManager()
        {
            base.CurrentTableName = CloudPrintRecordEntity.TableName;
            this.PrimaryKey = "Id";
            base.Identity = CloudPrintRecordEntity.keyIsIdentity;
        }

        public CloudPrintRecordManager(string tableName)
        {
            base.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            base.Identity = CloudPrintRecordEntity.keyIsIdentity;
        }

        public CloudPrintRecordManager(IDbHelper dbHelper) : this()
        {
            base.DbHelper = dbHelper;
        }

        public CloudPrintRecordManager(BaseUserInfo userInfo) : this()
        {
            base.UserInfo = userInfo;
        }

        public CloudPrintRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            base.UserInfo = userInfo;
        }

        public CloudPrintRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // This runs after the chained constructors, so this name replaces the default table
            // set by the parameterless one.
            base.CurrentTableName = tableName;
        }

        public CloudPrintRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        public string Add(CloudPrintRecordEntity cloudPrintRecordEntity)
        {
            return this.AddEntity(cloudPrintRecordEntity);
        }

        /// <summary>
        /// Overwrites the manager's Identity and ReturnId; the new values remain for every later
        /// AddEntity call on this manager, not just this one.
        /// </summary>
        public string Add(CloudPrintRecordEntity cloudPrintRecordEntity, bool identity, bool returnId)
        {
            base.Identity = identity;
            base.ReturnId = returnId;
            return this.AddEntity(cloudPrintRecordEntity);
        }

        /// <summary>
        /// Returns the fetched sequence value when Identity and ReturnId are both on for Oracle or
        /// SQL Server and the entity had no Id. Returns EndInsert's result for an identity insert
        /// on Access or SQL Server CE, and an empty string otherwise. Id and SortCode on the passed
        /// entity may be filled in.
        /// </summary>
        public string AddEntity(CloudPrintRecordEntity cloudPrintRecordEntity)
        {
            string arg = string.Empty;
            // A null or zero SortCode is replaced by BaseClass.GetSequence for this table, so 0 is
            // never stored as a sort order.
            if ((cloudPrintRecordEntity.SortCode == null) || ((cloudPrintRecordEntity.SortCode == 0) && (cloudPrintRecordEntity.SortCode != null)))
            {
                cloudPrintRecordEntity.SortCode = new int?(BaseClass.GetSequence(base.CurrentTableName));
            }
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper, base.Identity, base.ReturnId);
            sqlBuilder.BeginInsert(base.CurrentTableName, CloudPrintRecordEntity.FieldId);
            if (!base.Identity)
            {
                sqlBuilder.SetValue(CloudPrintRecordEntity.FieldId, cloudPrintRecordEntity.Id, null);
            }
            else if (!base.ReturnId && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
            {
                // With Identity on and ReturnId off, the key comes from a sequence named SEQ_ plus
                // the upper-cased table name, evaluated inside the INSERT, so no Id is known here.
                // A table named abc gives SEQ_ABC.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_ABC on
                // SQL Server.
                if (base.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    sqlBuilder.SetFormula(CloudPrintRecordEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                {
                    sqlBuilder.SetFormula(CloudPrintRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
                }
            }
            else if ((base.Identity && (base.DbHelper.CurrentDbType == CurrentDbType.Oracle)) || (base.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
            {
                // Here Identity and ReturnId are both on, for Oracle or SQL Server. A caller-set
                // Id is kept; otherwise one is fetched from BaseSequenceManager and parsed with
                // int.Parse, which throws on a non-integer string.
                if (cloudPrintRecordEntity.Id == null)
                {
                    if (string.IsNullOrEmpty(arg))
                    {
                        BaseSequenceManager manager = new BaseSequenceManager(base.DbHelper, base.Identity);
                        arg = manager.GetSequence(base.CurrentTableName);
                    }
                    cloudPrintRecordEntity.Id = new int?(int.Parse(arg));
                }
                sqlBuilder.SetValue(CloudPrintRecordEntity.FieldId, cloudPrintRecordEntity.Id, null);
            }
            // Audit columns are outside SetEntity, which lets UpdateEntity rewrite the modifier
            // columns without touching the creation ones.
            this.SetEntity(sqlBuilder, cloudPrintRecordEntity);
            // User id and name go in only when UserInfo is set; the create and modify times are
            // stamped through SetDBNow either way.
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(CloudPrintRecordEntity.FieldCreateUserId, base.UserInfo.Id, null);
                sqlBuilder.SetValue(CloudPrintRecordEntity.FieldCreateBy, base.UserInfo.RealName, null);
            }
            sqlBuilder.SetDBNow(CloudPrintRecordEntity.FieldCreateOn);
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(CloudPrintRecordEntity.FieldModifiedUserId, base.UserInfo.Id, null);
                sqlBuilder.SetValue(CloudPrintRecordEntity.FieldModifiedBy, base.UserInfo.RealName, null);
            }
            sqlBuilder.SetDBNow(CloudPrintRecordEntity.FieldModifiedOn);
            // Only in this case is EndInsert's result kept as the return value; other database
            // types discard it.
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

        public int Delete(int id)
        {
            KeyValuePair<string, object>[] parameters = new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(CloudPrintRecordEntity.FieldId, id) };
            return base.Delete(parameters);
        }

        /// <summary>
        /// int.Parse throws on a non-numeric id or one outside Int32 range.
        /// </summary>
        public CloudPrintRecordEntity GetEntity(string id)
        {
            return this.GetEntity(int.Parse(id));
        }

        public CloudPrintRecordEntity GetEntity(int id)
        {
            return new CloudPrintRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(CloudPrintRecordEntity.FieldId, id), 0, null));
        }

        public CloudPrintRecordEntity GetEntityByCode(string code)
        {
            return new CloudPrintRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(CloudPrintRecordEntity.FieldCode, code), 0, null));
        }

        /// <summary>
        /// Id must be set: a null Id turns into an empty string and int.Parse throws. Returns an
        /// empty string when Equals finds the stored and new entities equal. Otherwise every public
        /// property goes through BuildUpdateLog and the pieces are joined.
        /// </summary>
        public string GetUpdateLog(CloudPrintRecordEntity newEntity)
        {
            CloudPrintRecordEntity entity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            if ((entity.GetType() == newEntity.GetType()) && !entity.Equals(newEntity))
            {
                PropertyInfo[] properties = typeof(CloudPrintRecordEntity).GetProperties();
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
            CloudPrintRecordEntity entity = new CloudPrintRecordEntity();
            // The old value is read from the stored row by GetProperty; the blank entity only
            // supplies the display name for the key.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// Each key must be a public property name of the entity: an unknown name makes GetProperty
        /// return null, and GetValue then throws.
        /// </summary>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            CloudPrintRecordEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                object oldValue = entity.GetType().GetProperty(pair.Key).GetValue(entity, null);
                object newValue = pair.Value;
                builder.Append(base.BuildUpdateLog(pair.Key, entity.GetPropertyName(pair.Key), oldValue, newValue));
            }
            return builder.ToString();
        }

        public int Update(CloudPrintRecordEntity cloudPrintRecordEntity)
        {
            return this.UpdateEntity(cloudPrintRecordEntity);
        }

        /// <summary>
        /// Every SetEntity column is written from the passed entity, not only the changed ones, so
        /// the record passed in should be fully loaded. Creation columns are untouched, and the
        /// WHERE clause matches Id alone.
        /// </summary>
        public int UpdateEntity(CloudPrintRecordEntity cloudPrintRecordEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(base.DbHelper);
            sqlBuilder.BeginUpdate(base.CurrentTableName);
            this.SetEntity(sqlBuilder, cloudPrintRecordEntity);
            if (base.UserInfo != null)
            {
                sqlBuilder.SetValue(CloudPrintRecordEntity.FieldModifiedUserId, base.UserInfo.Id, null);
                sqlBuilder.SetValue(CloudPrintRecordEntity.FieldModifiedBy, base.UserInfo.RealName, null);
            }
            sqlBuilder.SetDBNow(CloudPrintRecordEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(CloudPrintRecordEntity.FieldId, cloudPrintRecordEntity.Id, null, " AND ");
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Shared by insert and update, so a column added here is written by both.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, CloudPrintRecordEntity cloudPrintRecordEntity)
        {
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldCode, cloudPrintRecordEntity.Code, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldName, cloudPrintRecordEntity.Name, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldUnibz, cloudPrintRecordEntity.Unibz, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldPrintType, cloudPrintRecordEntity.PrintType, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldMendian, cloudPrintRecordEntity.Mendian, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldMendian2, cloudPrintRecordEntity.Mendian2, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldEquipcode, cloudPrintRecordEntity.Equipcode, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldEquipkey, cloudPrintRecordEntity.Equipkey, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldPrintmsg, cloudPrintRecordEntity.Printmsg, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldPrintmsg2, cloudPrintRecordEntity.Printmsg2, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldPrintstate, cloudPrintRecordEntity.Printstate, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldPrintid, cloudPrintRecordEntity.Printid, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldDescription, cloudPrintRecordEntity.Description, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldEnabled, cloudPrintRecordEntity.Enabled, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldDeletionStateCode, cloudPrintRecordEntity.DeletionStateCode, null);
            sqlBuilder.SetValue(CloudPrintRecordEntity.FieldSortCode, cloudPrintRecordEntity.SortCode, null);
        }
    }
}
