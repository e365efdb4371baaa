/*
 * Stores and reads cardsaledEntity rows through SQLBuilder, with the same flow as the card-stock
 * manager: SetEntity supplies the business columns for both INSERT and UPDATE, audit columns
 * follow, and AddEntity picks the Id strategy from Identity, ReturnId and the database type. None
 * of these constructors assigns Identity, so it keeps the base manager's value until the
 * three-argument Add sets it, and that value then stays for later inserts on the instance. The
 * GetUpdateLog overloads read stored values and pass each old/new pair to BuildUpdateLog, joining
 * the results.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;
    public class cardsaledManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Table name and key column come from cardsaledEntity; Identity is left at whatever the
        /// base manager holds.
        /// </summary>
        public cardsaledManager()
        {
            base.CurrentTableName = cardsaledEntity.TableName;
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// Only the table name is assigned here; this constructor does not chain to the default
        /// one.
        /// </summary>
        public cardsaledManager(string tableName)
        {
            base.CurrentTableName = tableName;
        }

        public cardsaledManager(IDbHelper dbHelper) : this()
        {
            base.DbHelper = dbHelper;
        }

        public cardsaledManager(BaseUserInfo userInfo) : this()
        {
            base.UserInfo = userInfo;
        }

        public cardsaledManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            base.UserInfo = userInfo;
        }

        /// <summary>
        /// The table name set here replaces the default one the chained constructors assigned.
        /// </summary>
        public cardsaledManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            base.CurrentTableName = tableName;
        }

        public cardsaledManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        public string Add(cardsaledEntity cardsaledEntity)
        {
            return this.AddEntity(cardsaledEntity);
        }

        /// <summary>
        /// The flags are stored on the base manager and not reset, so later Add calls on this
        /// instance reuse them.
        /// </summary>
        public string Add(cardsaledEntity cardsaledEntity, bool identity, bool returnId)
        {
            base.Identity = identity;
            base.ReturnId = returnId;
            return this.AddEntity(cardsaledEntity);
        }

        public int Update(cardsaledEntity cardsaledEntity)
        {
            return this.UpdateEntity(cardsaledEntity);
        }

        public cardsaledEntity GetEntity(string id)
        {
            // Non-numeric or out-of-range text makes int.Parse throw before any query runs.
            return this.GetEntity(int.Parse(id));
        }

        public cardsaledEntity GetEntity(int id)
        {
            return new cardsaledEntity(base.GetDataTable(new KeyValuePair<string, object>(cardsaledEntity.FieldId, id), 0, null));
        }

        public cardsaledEntity GetEntityByCode(string code)
        {
            return new cardsaledEntity(base.GetDataTable(new KeyValuePair<string, object>(cardsaledEntity.FieldCode, code), 0, null));
        }

        public string AddEntity(cardsaledEntity cardsaledEntity)
        {
            // Holds the value to return; it is filled only by a fetched sequence number or by the
            // SQL Server/Access identity insert below.
            string str = string.Empty;
            int? sortCode = cardsaledEntity.SortCode;
            // A null or 0 SortCode is replaced by BaseClass.GetSequence for this table; any other
            // value is kept.
            if (!sortCode.HasValue || (sortCode.GetValueOrDefault() == 0))
            {
                cardsaledEntity.SortCode = new int?(BaseClass.GetSequence(base.CurrentTableName));
            }
            SQLBuilder builder = new SQLBuilder(base.DbHelper, base.Identity, base.ReturnId);
            builder.BeginInsert(base.CurrentTableName, cardsaledEntity.FieldId);
            // Without Identity the caller's Id is inserted unchanged. With Identity on Oracle or
            // DB2, the sequence is either placed in the SQL (no ReturnId) or read beforehand
            // (ReturnId) so the new Id can be returned. Identity on any other database writes no
            // Id here.
            if (!base.Identity)
            {
                builder.SetValue(cardsaledEntity.FieldId, cardsaledEntity.Id, null);
            }
            else if (!base.ReturnId && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.DB2)))
            {
                if (base.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    // For table "cardsaled" the formula becomes SEQ_CARDSALED.NEXTVAL; the
                    // upper-cased sequence name must exist in the database.
                    builder.SetFormula(cardsaledEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (base.DbHelper.CurrentDbType == CurrentDbType.DB2)
                {
                    builder.SetFormula(cardsaledEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
                }
            }
            else if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.DB2)))
            {
                // Only a missing Id is generated; the sequence text is parsed with int.Parse, so a
                // non-numeric value throws before the insert.
                if (!cardsaledEntity.Id.HasValue)
                {
                    if (string.IsNullOrEmpty(str))
                    {
                        BaseSequenceManager manager = new BaseSequenceManager(base.DbHelper, base.Identity);
                        str = manager.GetSequence(base.CurrentTableName);
                    }
                    cardsaledEntity.Id = new int?(int.Parse(str));
                }
                builder.SetValue(cardsaledEntity.FieldId, cardsaledEntity.Id, null);
            }
            this.SetEntity(builder, cardsaledEntity);
            // Creator and modifier user columns depend on UserInfo being set, while both
            // timestamps always use the database's current time.
            if (base.UserInfo != null)
            {
                builder.SetValue(cardsaledEntity.FieldCreateUserId, base.UserInfo.Id, null);
                builder.SetValue(cardsaledEntity.FieldCreateBy, base.UserInfo.RealName, null);
            }
            builder.SetDBNow(cardsaledEntity.FieldCreateOn);
            if (base.UserInfo != null)
            {
                builder.SetValue(cardsaledEntity.FieldModifiedUserId, base.UserInfo.Id, null);
                builder.SetValue(cardsaledEntity.FieldModifiedBy, base.UserInfo.RealName, null);
            }
            builder.SetDBNow(cardsaledEntity.FieldModifiedOn);
            // Here EndInsert's result is turned into the returned string; on other paths it is
            // discarded and str is returned as it stands.
            if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.SqlServer) || (base.DbHelper.CurrentDbType == CurrentDbType.Access)))
            {
                str = builder.EndInsert().ToString();
            }
            else
            {
                builder.EndInsert();
            }
            return str;
        }

        public int UpdateEntity(cardsaledEntity cardsaledEntity)
        {
            // Writes every column from SetEntity plus the modified audit columns; the row is
            // chosen by the entity's Id, and creation columns are not touched.
            SQLBuilder builder = new SQLBuilder(base.DbHelper);
            builder.BeginUpdate(base.CurrentTableName);
            this.SetEntity(builder, cardsaledEntity);
            if (base.UserInfo != null)
            {
                builder.SetValue(cardsaledEntity.FieldModifiedUserId, base.UserInfo.Id, null);
                builder.SetValue(cardsaledEntity.FieldModifiedBy, base.UserInfo.RealName, null);
            }
            builder.SetDBNow(cardsaledEntity.FieldModifiedOn);
            builder.SetWhere(cardsaledEntity.FieldId, cardsaledEntity.Id, null, " AND ");
            return builder.EndUpdate();
        }

        /// <summary>
        /// Column list shared by insert and update, covering fields such as Starttime, Endtime,
        /// Allowtimes and Price; a field missing here is saved by neither.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, cardsaledEntity cardsaledEntity)
        {
            sqlBuilder.SetValue(cardsaledEntity.FieldCode, cardsaledEntity.Code, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldName, cardsaledEntity.Name, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldCardno, cardsaledEntity.Cardno, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldLogiccardno, cardsaledEntity.Logiccardno, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldStarttime, cardsaledEntity.Starttime, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldEndtime, cardsaledEntity.Endtime, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldKind_no, cardsaledEntity.Kind_no, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldArea_no, cardsaledEntity.Area_no, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldAllowtimes, cardsaledEntity.Allowtimes, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldCondition, cardsaledEntity.Condition, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldMakeuser, cardsaledEntity.Makeuser, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldPrice, cardsaledEntity.Price, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldOrderno, cardsaledEntity.Orderno, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldSortCode, cardsaledEntity.SortCode, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldDeletionStateCode, cardsaledEntity.DeletionStateCode, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldEnabled, cardsaledEntity.Enabled, null);
            sqlBuilder.SetValue(cardsaledEntity.FieldDescription, cardsaledEntity.Description, null);
        }

        public int Delete(int id)
        {
            // The base Delete receives a single Id condition.
            return base.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(cardsaledEntity.FieldId, id) });
        }

        public string GetUpdateLog(cardsaledEntity newEntity)
        {
            // A null Id becomes an empty string here, which makes int.Parse throw FormatException.
            cardsaledEntity entity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            if (entity.GetType() == newEntity.GetType())
            {
                object oldValue;
                object newValue;
                // Logs nothing for differing types or when Equals matches; otherwise each public
                // property of cardsaledEntity yields one BuildUpdateLog piece, appended in
                // reflection order.
                if (!entity.Equals(newEntity))
                {
                    PropertyInfo[] properties = typeof(cardsaledEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        oldValue = properties[i].GetValue(entity, null);
                        newValue = properties[i].GetValue(newEntity, null);
                        builder.Append(base.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                    }
                }
            }
            return builder.ToString();
        }

        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            cardsaledEntity entity = new cardsaledEntity();
            // The stored value is read through base.GetProperty; the new entity only supplies the
            // display name for the key.
            object oldValue = base.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            cardsaledEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                // Keys must be property names of cardsaledEntity; an unknown name makes
                // GetProperty return null and the GetValue call throw NullReferenceException.
                object oldValue = entity.GetType().GetProperty(pair.Key).GetValue(entity, null);
                object newValue = pair.Value;
                builder.Append(base.BuildUpdateLog(pair.Key, entity.GetPropertyName(pair.Key), oldValue, newValue));
            }
            return builder.ToString();
        }
    }
}
