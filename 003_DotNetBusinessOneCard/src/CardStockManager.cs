/*
 * Persists card-stock rows through SQLBuilder: inserts, updates, deletes, single-row lookups by
 * Id, Code or Cardno, and text logs of field changes. Insert and update both send the entity's
 * business columns through SetEntity and then add audit columns from UserInfo and the database
 * clock, so both statements write the same column set. AddEntity picks how the Id is produced from
 * the Identity and ReturnId flags together with the database type. Those flags live on the base
 * manager, so the three-argument Add changes them for every later insert on the same instance.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;
    public class CardStockManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Table name and identity setting come from CardStockEntity; the other constructors either
        /// chain here or repeat these settings.
        /// </summary>
        public CardStockManager()
        {
            base.CurrentTableName = CardStockEntity.TableName;
            this.PrimaryKey = "Id";
            base.Identity = CardStockEntity.keyIsIdentity;
        }

        /// <summary>
        /// Same key and identity settings as the default constructor, but aimed at the given table
        /// name; DbHelper and UserInfo stay unset.
        /// </summary>
        public CardStockManager(string tableName)
        {
            base.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            base.Identity = CardStockEntity.keyIsIdentity;
        }

        public CardStockManager(IDbHelper dbHelper) : this()
        {
            base.DbHelper = dbHelper;
        }

        public CardStockManager(BaseUserInfo userInfo) : this()
        {
            base.UserInfo = userInfo;
        }

        public CardStockManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            base.UserInfo = userInfo;
        }

        /// <summary>
        /// The table name is applied after the chained constructors run, so it replaces the default
        /// name they set.
        /// </summary>
        public CardStockManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            base.CurrentTableName = tableName;
        }

        public CardStockManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        public string Add(CardStockEntity cardStockEntity)
        {
            return this.AddEntity(cardStockEntity);
        }

        /// <summary>
        /// Identity and ReturnId are assigned on the base manager and never restored, so they also
        /// govern any later Add or AddEntity call on this instance.
        /// </summary>
        public string Add(CardStockEntity cardStockEntity, bool identity, bool returnId)
        {
            base.Identity = identity;
            base.ReturnId = returnId;
            return this.AddEntity(cardStockEntity);
        }

        public int Update(CardStockEntity cardStockEntity)
        {
            return this.UpdateEntity(cardStockEntity);
        }

        /// <summary>
        /// int.Parse throws FormatException for non-numeric text such as "A12" and
        /// OverflowException for values outside the Int32 range.
        /// </summary>
        public CardStockEntity GetEntity(string id)
        {
            return this.GetEntity(int.Parse(id));
        }

        public CardStockEntity GetEntity(int id)
        {
            // Filters on the Id column and wraps the returned DataTable in a new entity.
            return new CardStockEntity(base.GetDataTable(new KeyValuePair<string, object>(CardStockEntity.FieldId, id), 0, null));
        }

        public CardStockEntity GetEntityByCode(string code)
        {
            return new CardStockEntity(base.GetDataTable(new KeyValuePair<string, object>(CardStockEntity.FieldCode, code), 0, null));
        }

        public string AddEntity(CardStockEntity cardStockEntity)
        {
            // str is the return value: it stays empty unless a sequence number is fetched below or
            // the SQL Server/Access identity insert yields a value.
            string str = string.Empty;
            int? sortCode = cardStockEntity.SortCode;
            // A SortCode of null or 0 is replaced by the next value BaseClass.GetSequence gives
            // for the current table, so callers may leave it unset.
            if (!sortCode.HasValue || (sortCode.GetValueOrDefault() == 0))
            {
                cardStockEntity.SortCode = new int?(BaseClass.GetSequence(base.CurrentTableName));
            }
            SQLBuilder builder = new SQLBuilder(base.DbHelper, base.Identity, base.ReturnId);
            builder.BeginInsert(base.CurrentTableName, CardStockEntity.FieldId);
            // Three Id strategies: without Identity the caller's Id is written as is; with
            // Identity on Oracle or DB2 and no ReturnId the database sequence fills it inside the
            // INSERT; with Identity on Oracle or DB2 and ReturnId a sequence value is fetched
            // first so it can be returned. Other databases with Identity write no Id column here.
            if (!base.Identity)
            {
                builder.SetValue(CardStockEntity.FieldId, cardStockEntity.Id, null);
            }
            else if (!base.ReturnId && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.DB2)))
            {
                if (base.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    // For table "CardStock" this yields the formula SEQ_CARDSTOCK.NEXTVAL, so a
                    // sequence with that upper-cased name must exist.
                    builder.SetFormula(CardStockEntity.FieldId, "SEQ_" + base.CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (base.DbHelper.CurrentDbType == CurrentDbType.DB2)
                {
                    // DB2 form of the same sequence, e.g. NEXT VALUE FOR SEQ_CARDSTOCK.
                    builder.SetFormula(CardStockEntity.FieldId, "NEXT VALUE FOR SEQ_" + base.CurrentTableName.ToUpper());
                }
            }
            else if (base.Identity && ((base.DbHelper.CurrentDbType == CurrentDbType.Oracle) || (base.DbHelper.CurrentDbType == CurrentDbType.DB2)))
            {
                // An Id already on the entity is kept and str stays empty. Only a missing Id is
                // fetched from BaseSequenceManager, and that text must parse as an int, or
                // int.Parse throws before anything is inserted.
                if (!cardStockEntity.Id.HasValue)
                {
                    if (string.IsNullOrEmpty(str))
                    {
                        BaseSequenceManager manager = new BaseSequenceManager(base.DbHelper, base.Identity);
                        str = manager.GetSequence(base.CurrentTableName);
                    }
                    cardStockEntity.Id = new int?(int.Parse(str));
                }
                builder.SetValue(CardStockEntity.FieldId, cardStockEntity.Id, null);
            }
            this.SetEntity(builder, cardStockEntity);
            // Audit user columns are written only when UserInfo is set; the timestamps that follow
            // are written either way, from the database clock rather than the client's.
            if (base.UserInfo != null)
            {
                builder.SetValue(CardStockEntity.FieldCreateUserId, base.UserInfo.Id, null);
                builder.SetValue(CardStockEntity.FieldCreateBy, base.UserInfo.RealName, null);
            }
            builder.SetDBNow(CardStockEntity.FieldCreateOn);
            if (base.UserInfo != null)
            {
                builder.SetValue(CardStockEntity.FieldModifiedUserId, base.UserInfo.Id, null);
                builder.SetValue(CardStockEntity.FieldModifiedBy, base.UserInfo.RealName, null);
            }
            builder.SetDBNow(CardStockEntity.FieldModifiedOn);
            // Only this path takes EndInsert's result, converted to text; every other path returns
            // whatever str already holds.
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

        public int UpdateEntity(CardStockEntity cardStockEntity)
        {
            // Rewrites every column SetEntity lists, not just the changed ones. Creation audit
            // columns are left alone, and the row is chosen by the entity's Id.
            SQLBuilder builder = new SQLBuilder(base.DbHelper);
            builder.BeginUpdate(base.CurrentTableName);
            this.SetEntity(builder, cardStockEntity);
            if (base.UserInfo != null)
            {
                builder.SetValue(CardStockEntity.FieldModifiedUserId, base.UserInfo.Id, null);
                builder.SetValue(CardStockEntity.FieldModifiedBy, base.UserInfo.RealName, null);
            }
            builder.SetDBNow(CardStockEntity.FieldModifiedOn);
            builder.SetWhere(CardStockEntity.FieldId, cardStockEntity.Id, null, " AND ");
            return builder.EndUpdate();
        }

        /// <summary>
        /// This is the single list of business columns shared by insert and update; a new entity
        /// field must be added here before either one saves it.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, CardStockEntity cardStockEntity)
        {
            sqlBuilder.SetValue(CardStockEntity.FieldCode, cardStockEntity.Code, null);
            sqlBuilder.SetValue(CardStockEntity.FieldName, cardStockEntity.Name, null);
            sqlBuilder.SetValue(CardStockEntity.FieldCardno, cardStockEntity.Cardno, null);
            sqlBuilder.SetValue(CardStockEntity.FieldLogicCode, cardStockEntity.LogicCode, null);
            sqlBuilder.SetValue(CardStockEntity.FieldUseMode, cardStockEntity.UseMode, null);
            sqlBuilder.SetValue(CardStockEntity.FieldBuildDate, cardStockEntity.BuildDate, null);
            sqlBuilder.SetValue(CardStockEntity.FieldBuildUserID, cardStockEntity.BuildUserID, null);
            sqlBuilder.SetValue(CardStockEntity.FieldLevelUserID, cardStockEntity.LevelUserID, null);
            sqlBuilder.SetValue(CardStockEntity.FieldMediumType, cardStockEntity.MediumType, null);
            sqlBuilder.SetValue(CardStockEntity.FieldKind_no, cardStockEntity.Kind_no, null);
            sqlBuilder.SetValue(CardStockEntity.FieldStatus, cardStockEntity.Status, null);
            sqlBuilder.SetValue(CardStockEntity.FieldOrderno, cardStockEntity.Orderno, null);
            sqlBuilder.SetValue(CardStockEntity.FieldSaleDate, cardStockEntity.SaleDate, null);
            sqlBuilder.SetValue(CardStockEntity.FieldSortCode, cardStockEntity.SortCode, null);
            sqlBuilder.SetValue(CardStockEntity.FieldDeletionStateCode, cardStockEntity.DeletionStateCode, null);
            sqlBuilder.SetValue(CardStockEntity.FieldEnabled, cardStockEntity.Enabled, null);
            sqlBuilder.SetValue(CardStockEntity.FieldDescription, cardStockEntity.Description, null);
        }

        public int Delete(int id)
        {
            // Deletes by Id only, passing the base Delete a one-element condition array.
            return base.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(CardStockEntity.FieldId, id) });
        }

        public string GetUpdateLog(CardStockEntity newEntity)
        {
            // Loads the stored row by the new entity's Id; a null Id turns into an empty string,
            // and int.Parse then throws FormatException.
            CardStockEntity entity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            if (entity.GetType() == newEntity.GetType())
            {
                object oldValue;
                object newValue;
                // Nothing is logged when the types differ or Equals reports a match. Otherwise
                // every public property of CardStockEntity goes to BuildUpdateLog with its old
                // value, new value and display name, and the pieces are joined in reflection
                // order.
                if (!entity.Equals(newEntity))
                {
                    PropertyInfo[] properties = typeof(CardStockEntity).GetProperties();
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
            CardStockEntity entity = new CardStockEntity();
            // The old value comes from base.GetProperty for this id and column; the new entity is
            // used only to supply the display name.
            object oldValue = base.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            CardStockEntity entity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                // Each key must be a property name of CardStockEntity: GetProperty returns null
                // for an unknown name, and the GetValue call then throws NullReferenceException.
                object oldValue = entity.GetType().GetProperty(pair.Key).GetValue(entity, null);
                object newValue = pair.Value;
                builder.Append(base.BuildUpdateLog(pair.Key, entity.GetPropertyName(pair.Key), oldValue, newValue));
            }
            return builder.ToString();
        }

        /// <summary>
        /// The argument is matched against the Cardno column, not Code.
        /// </summary>
        public CardStockEntity GetEntityByCardno(string code)
        {
            return new CardStockEntity(base.GetDataTable(new KeyValuePair<string, object>(CardStockEntity.FieldCardno, code), 0, null));
        }
    }
}
