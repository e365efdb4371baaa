/*
 * Maps tActivitySessionSeatEntity objects to rows of a table through the BaseManager plumbing. By
 * default the table is the entity's TableName, keyed on Id. The constructors choose the table,
 * database helper and current user. The add, update, get, delete and change-log methods then build
 * their SQL through SQLBuilder or base-class helpers. Inserts and updates share SetEntity for the
 * business columns, and each adds its own audit columns after it. GetUpdateLog reads the stored
 * row back and turns each compared value into BuildUpdateLog text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Reflection;
using DotNet.Utilities;
using System.ServiceModel;

//Entities
using DotNet.Business.OneCard;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Manager for seat rows of an activity session. All state it uses (table name, key, identity
    /// flag, DbHelper, UserInfo) lives in BaseManager and is set by the constructors below.
    /// </summary>
    public class tActivitySessionSeatManager : BaseManager, IBaseManager
    {
        #region 构造函数
        public tActivitySessionSeatManager()
        {
            // The table name and the identity setting come from the entity's static members, and
            // the key column is fixed to "Id". The other constructors chain here or repeat these
            // values.
            CurrentTableName = tActivitySessionSeatEntity.TableName;
            PrimaryKey = "Id";
            Identity = tActivitySessionSeatEntity.keyIsIdentity;
        }
        /// <summary>
        /// Lets the same mapping target another table with the same columns. Only the name changes;
        /// the key and identity setting stay as in the default constructor.
        /// </summary>
        public tActivitySessionSeatManager(string tableName)
        {
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tActivitySessionSeatEntity.keyIsIdentity;
        }
        /// <param name="dbHelper">数据库操作对象SqlHelper, MySqlHelper, OleDbHelper, OracleHelper</param>
        public tActivitySessionSeatManager(IDbHelper dbHelper)
            : this()
        {
            // Runs after this(), so the default table and key are already set when the helper is
            // attached.
            DbHelper = dbHelper;
        }
        public tActivitySessionSeatManager(BaseUserInfo userInfo)
            : this()
        {
            // Without UserInfo, AddEntity and UpdateEntity skip the user id and name audit columns
            // but still stamp the time columns.
            UserInfo = userInfo;
        }
        /// <param name="dbHelper">数据库操作对象SqlHelper, MySqlHelper, OleDbHelper, OracleHelper</param>
        public tActivitySessionSeatManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <param name="dbHelper">数据库操作对象SqlHelper, MySqlHelper, OleDbHelper, OracleHelper</param>
        public tActivitySessionSeatManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Overrides the default table name that this() set earlier in the constructor chain.
            CurrentTableName = tableName;
        }

        /// <param name="dbHelper">数据库操作对象SqlHelper, MySqlHelper, OleDbHelper, OracleHelper</param>
        public tActivitySessionSeatManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stores the option table on the manager. Nothing in this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 公共方法变量
        /// <summary>
        /// Inserts with whatever Identity and ReturnId the manager already holds and returns the id
        /// from AddEntity.
        /// </summary>
        public string Add(tActivitySessionSeatEntity tActivitySessionSeatEntity)
        {
            return AddEntity(tActivitySessionSeatEntity);
        }
        public string Add(tActivitySessionSeatEntity tActivitySessionSeatEntity, bool identity, bool returnId)
        {
            // Both flags stay on the manager after this call. ReturnId reaches the SQLBuilder in
            // AddEntity, while Identity is reassigned at the start of AddEntity.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tActivitySessionSeatEntity);
        }

        public int Update(tActivitySessionSeatEntity tActivitySessionSeatEntity)
        {
            // Updates the row whose Id equals the entity's Id and returns the int that EndUpdate
            // gives back.
            return UpdateEntity(tActivitySessionSeatEntity);
        }

        public tActivitySessionSeatEntity GetEntity(string id)
        {
            // Queries by the Id column through the base GetDataTable and builds the entity from
            // the resulting DataTable. What an empty result yields depends on the entity's
            // DataTable constructor.
            tActivitySessionSeatEntity tActivitySessionSeatEntity = new tActivitySessionSeatEntity(GetDataTable(new KeyValuePair<string, object>(tActivitySessionSeatEntity.FieldId, id),0,null));
            return tActivitySessionSeatEntity;
        }

        public tActivitySessionSeatEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but filtered on the Code column instead of Id.
            tActivitySessionSeatEntity tActivitySessionSeatEntity = new tActivitySessionSeatEntity(GetDataTable(new KeyValuePair<string, object>(tActivitySessionSeatEntity.FieldCode, code),0,null));
            return tActivitySessionSeatEntity;
        }


        #endregion

        #region 私有方法变量
        public string AddEntity(tActivitySessionSeatEntity tActivitySessionSeatEntity)
        {
            // Holds the value returned at the end. It starts empty and is filled from the entity's
            // Id or a newly generated key.
            string id = string.Empty;
            // Identity is set to false before any branch below reads it, so the id comes from the
            // entity or from a new GUID.
            Identity = false;
            // A SortCode of null or 0 is replaced from BaseClass.GetSequence for this table. For
            // example, SortCode 0 gets a fresh sequence value, while SortCode 7 is kept as it is.
            if (tActivitySessionSeatEntity.SortCode == null || tActivitySessionSeatEntity.SortCode == 0)
            {
                tActivitySessionSeatEntity.SortCode =  BaseClass.GetSequence(CurrentTableName);
            }
            if (tActivitySessionSeatEntity.Id != null)
            {
                id = tActivitySessionSeatEntity.Id.ToString();
            }
            // The builder receives the manager's Identity and ReturnId flags. BeginInsert names
            // the table and the Id column.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper,Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tActivitySessionSeatEntity.FieldId);

            if (!Identity)
            {
                // A null or empty Id gets a new GUID. The GUID is written back into the entity, so
                // the caller can see the key that was inserted.
                if (string.IsNullOrEmpty(tActivitySessionSeatEntity.Id))
                {
                    id = BaseBusinessLogic.NewGuid();
                    tActivitySessionSeatEntity.Id = id;
                }
                // The Id column is written explicitly because it is not generated by the database
                // on this path.
                sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldId, tActivitySessionSeatEntity.Id);
            }
            else
            {
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tActivitySessionSeatEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tActivitySessionSeatEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))//主键是自动增加并且不是直接插入数据库，需要手工生成主键
                    {
                        if (string.IsNullOrEmpty(tActivitySessionSeatEntity.Id))
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                //生成序列
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                id = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            tActivitySessionSeatEntity.Id = id;
                        }
                        sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldId, tActivitySessionSeatEntity.Id);
                    }
                }
            }

            // Must come after BeginInsert, because SetEntity only adds column values to an insert
            // or update that is already open.
            SetEntity(sqlBuilder, tActivitySessionSeatEntity);

            // On insert, the create and modified audit columns get the same user id and real name,
            // and both times are stamped through SetDBNow.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tActivitySessionSeatEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tActivitySessionSeatEntity.FieldModifiedOn);

            // For Access and MySQL with an identity key, the value returned by EndInsert becomes
            // the returned id. Every other case runs EndInsert and keeps the id chosen above.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.MySql))//主键是自动增加
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            // On the GUID path this is the entity's own Id, either supplied or newly generated.
            return id;
        }

        public int UpdateEntity(tActivitySessionSeatEntity tActivitySessionSeatEntity)
        {
            // Builds an update from the same column list as inserts, plus the modified audit
            // columns. The create columns are never touched, so the original creator and creation
            // time survive.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, tActivitySessionSeatEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tActivitySessionSeatEntity.FieldModifiedOn);
            // The WHERE clause uses only the entity's Id, so the Id must be set for the update to
            // hit the intended row.
            sqlBuilder.SetWhere(tActivitySessionSeatEntity.FieldId, tActivitySessionSeatEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Copies every business column from the entity into the open insert or update. Id and the
        /// create and modified audit columns are left to the callers. An update therefore sends the
        /// entity's current value for each listed column, not only the ones that changed.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tActivitySessionSeatEntity tActivitySessionSeatEntity)
        {
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldName, tActivitySessionSeatEntity.Name);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldCode, tActivitySessionSeatEntity.Code);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldOnlineID, tActivitySessionSeatEntity.OnlineID);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldStockCode, tActivitySessionSeatEntity.StockCode);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldPlaceID, tActivitySessionSeatEntity.PlaceID);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldPlaceAreaID, tActivitySessionSeatEntity.PlaceAreaID);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldPlaceArea, tActivitySessionSeatEntity.PlaceArea);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldAreasort, tActivitySessionSeatEntity.Areasort);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldActivitySessionID, tActivitySessionSeatEntity.ActivitySessionID);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldActivitySessionPID, tActivitySessionSeatEntity.ActivitySessionPID);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldActivitytype, tActivitySessionSeatEntity.Activitytype);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldIsUseSeat, tActivitySessionSeatEntity.IsUseSeat);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldSeatCount, tActivitySessionSeatEntity.SeatCount);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldRowIndex, tActivitySessionSeatEntity.RowIndex);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldColumnIndex, tActivitySessionSeatEntity.ColumnIndex);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldSText, tActivitySessionSeatEntity.SText);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldPriceareaid, tActivitySessionSeatEntity.Priceareaid);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldPricearea, tActivitySessionSeatEntity.Pricearea);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldBUsed, tActivitySessionSeatEntity.BUsed);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldIVersion, tActivitySessionSeatEntity.IVersion);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldBUsedTime, tActivitySessionSeatEntity.BUsedTime);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldOrderno, tActivitySessionSeatEntity.Orderno);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldCardNo, tActivitySessionSeatEntity.CardNo);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldPaidtype, tActivitySessionSeatEntity.Paidtype);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldBodate, tActivitySessionSeatEntity.Bodate);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldKind_no, tActivitySessionSeatEntity.Kind_no);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldPersontypeid, tActivitySessionSeatEntity.Persontypeid);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldEnabled, tActivitySessionSeatEntity.Enabled);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldDeletionStateCode, tActivitySessionSeatEntity.DeletionStateCode);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldSortCode, tActivitySessionSeatEntity.SortCode);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldDescription, tActivitySessionSeatEntity.Description);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldSeatColor, tActivitySessionSeatEntity.SeatColor);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldSeatType, tActivitySessionSeatEntity.SeatType);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldActivityName, tActivitySessionSeatEntity.ActivityName);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldActivityID, tActivitySessionSeatEntity.ActivityID);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldLockTime, tActivitySessionSeatEntity.LockTime);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldLockTerminal, tActivitySessionSeatEntity.LockTerminal);
            sqlBuilder.SetValue(tActivitySessionSeatEntity.FieldOfflineUse, tActivitySessionSeatEntity.OfflineUse);
        }

        public int Delete(string id)
        {
            // Delegates to the base Delete with a single Id = id condition and returns its int
            // result.
            return Delete(new KeyValuePair<string, object>(tActivitySessionSeatEntity.FieldId, id));
        }

        public string GetUpdateLog(tActivitySessionSeatEntity newEntity)
        {
            // Loads the stored row for the new entity's Id, so newEntity.Id must not be null
            // before this call.
            tActivitySessionSeatEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // Per-property log text is built only when the entity's own Equals reports a
                // difference. Otherwise the result is an empty string.
                if (!oldEntity.Equals(newEntity))
                {
                    // Walks every public property of the entity type. BuildUpdateLog receives both
                    // values and a display name from GetPropertyName for each property.
                    PropertyInfo[] properties = typeof(tActivitySessionSeatEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object oldValue = properties[i].GetValue(oldEntity,null);
                        object newValue = properties[i].GetValue(newEntity,null);
                        updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                    }
                }
            }
            return updateLog.ToString();
        }

        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The new instance is used only to look up the display name for the column key.
            tActivitySessionSeatEntity tActivitySessionSeatEntity = new tActivitySessionSeatEntity();
            // Reads the current stored value of one column for this id through the base
            // GetProperty, and compares it with the proposed value.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tActivitySessionSeatEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Reads the stored row once and takes every old value from it, instead of making one
            // query per parameter.
            tActivitySessionSeatEntity oldEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must match a public property name of the entity exactly. Otherwise
                // GetProperty returns null and GetValue throws.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity,null);
                object newValue = parameter.Value;
                // The log texts are concatenated in the order of the parameter list.
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
