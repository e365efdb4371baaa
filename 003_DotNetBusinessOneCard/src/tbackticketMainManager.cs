/*
 * Reads and writes one table through tbackticketMainEntity, building inserts and updates with
 * SQLBuilder and using the BaseManager helpers for selects, deletes and single values. AddEntity
 * and UpdateEntity share SetEntity for the ordinary columns and differ only in how they handle the
 * key and the audit fields. The Identity and ReturnId properties are kept on the manager by the
 * three-argument Add; they control both how the Id column is filled on insert and which string
 * AddEntity returns. The GetUpdateLog overloads compare stored values with new ones and join the
 * BuildUpdateLog output into one string.
 */
namespace DotNet.Business.OneCard
{
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;
    using DotNet.Utilities;

    /// <summary>
    /// 退票附加信息主
    /// </summary>
    public class tbackticketMainManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Sets the entity's table name and "Id" as the primary key; the dbHelper and userInfo
        /// constructors chain here.
        /// </summary>
        public tbackticketMainManager()
        {
            CurrentTableName = tbackticketMainEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// Sets only the table name; because it does not call this(), the PrimaryKey assignment of
        /// the default constructor is skipped.
        /// </summary>
        public tbackticketMainManager(string tableName)
        {
            CurrentTableName = tableName;
        }

        public tbackticketMainManager(IDbHelper dbHelper): this()
        {
            DbHelper = dbHelper;
        }

        public tbackticketMainManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        public tbackticketMainManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        public tbackticketMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // The chained constructors set the default table name first, and tableName then
            // replaces it.
            CurrentTableName = tableName;
        }

        public tbackticketMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tbackticketMainEntity">退票附加信息主</param>
        public string Add(tbackticketMainEntity tbackticketMainEntity)
        {
            return AddEntity(tbackticketMainEntity);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tbackticketMainEntity">退票附加信息主</param>
        public string Add(tbackticketMainEntity tbackticketMainEntity, bool identity, bool returnId)
        {
            // These flags stay on the instance after the call and apply to every later insert it
            // makes.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tbackticketMainEntity);
        }


        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tbackticketMainEntity">退票附加信息主</param>
        public int Update(tbackticketMainEntity tbackticketMainEntity)
        {
            return UpdateEntity(tbackticketMainEntity);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>退票附加信息主</returns>
        public tbackticketMainEntity GetEntity(string id)
        {
            // Parses id as an int first, so null or non-numeric text throws before the database is
            // queried; "7" loads the row whose Id is 7.
            return GetEntity(int.Parse(id));
        }
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>退票附加信息主</returns>
        public tbackticketMainEntity GetEntity(int id)
        {
            // Filters on the Id column through GetDataTable and wraps the resulting table in a new
            // entity.
            tbackticketMainEntity tbackticketMainEntity = new tbackticketMainEntity(GetDataTable(new KeyValuePair<string, object>(tbackticketMainEntity.FieldId, id)));
            return tbackticketMainEntity;
        }

        /// <summary>
        /// 根据代码获取实体
        /// </summary>
        /// <param name="code">代码</param>
        /// <returns>退票附加信息主</returns>
        public tbackticketMainEntity GetEntityByCode(string code)
        {
            // Looks the row up by the Code column instead of Id.
            tbackticketMainEntity tbackticketMainEntity = new tbackticketMainEntity(GetDataTable(new KeyValuePair<string, object>(tbackticketMainEntity.FieldCode, code)));
            return tbackticketMainEntity;
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="tbackticketMainEntity">退票附加信息主</param>
        public string AddEntity(tbackticketMainEntity tbackticketMainEntity)
        {
            string oIdentity = string.Empty;
            // Null and 0 both count as no SortCode, and either one is replaced by
            // BaseClass.GetSequence for the current table before the insert is built.
            if (!(tbackticketMainEntity.SortCode.HasValue && tbackticketMainEntity.SortCode != 0))
            {
                tbackticketMainEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tbackticketMainEntity.FieldId);

            // With Identity off, the Id supplied on the entity is inserted directly.
            if (!Identity)
            {
                sqlBuilder.SetValue(tbackticketMainEntity.FieldId, tbackticketMainEntity.Id);
            }
            else
            {
                // With Identity on and ReturnId off, on Oracle or SQL Server, Id gets a sequence
                // expression instead of a value: SEQ_ plus the upper-cased table name, for example
                // SEQ_XYZ.NEXTVAL on Oracle for a table named xyz. The generated key is not known
                // here, so an empty string is returned.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // 使用序列
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tbackticketMainEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tbackticketMainEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // With ReturnId on, Oracle and SQL Server take a key from BaseSequenceManager
                    // when the entity has none, store it on the entity and return it. A preset Id
                    // is inserted unchanged, and the return value then stays empty. Other database
                    // types skip this block.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // 获取序列
                        if (!tbackticketMainEntity.Id.HasValue)
                        {
                            if (string.IsNullOrEmpty(oIdentity))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                oIdentity = sequenceManager.GetSequence(CurrentTableName);
                            }
                            tbackticketMainEntity.Id = int.Parse(oIdentity);
                        }
                        sqlBuilder.SetValue(tbackticketMainEntity.FieldId, tbackticketMainEntity.Id);
                    }
                }
            }
            // The audit columns follow the business ones: the creator and modifier id and name are
            // filled only when UserInfo is set, while both timestamps come from SetDBNow in every
            // case.
            SetEntity(sqlBuilder, tbackticketMainEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tbackticketMainEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tbackticketMainEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbackticketMainEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tbackticketMainEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tbackticketMainEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbackticketMainEntity.FieldModifiedOn);
            // On MySql and SQLite with Identity on, the Id column was left out, and the result of
            // EndInsert becomes the returned key; on every other path that result is discarded.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.SQLite))
            {
                oIdentity = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return oIdentity;
        }

        /// <summary>
        /// 修改实体
        /// </summary>
        /// <param name="tbackticketMainEntity">退票附加信息主</param>
        public int UpdateEntity(tbackticketMainEntity tbackticketMainEntity)
        {
            // An update leaves the create columns as they are, refreshes the modify columns and
            // rewrites every column listed in SetEntity from the entity.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, tbackticketMainEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tbackticketMainEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tbackticketMainEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tbackticketMainEntity.FieldModifiedOn);
            // Only the row whose Id equals the entity's Id is targeted, and the result of
            // EndUpdate is returned as it is.
            sqlBuilder.SetWhere(tbackticketMainEntity.FieldId, tbackticketMainEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Holds the column list for both insert and update; the Id, create and modify columns are
        /// handled by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tbackticketMainEntity tbackticketMainEntity)
        {
            sqlBuilder.SetValue(tbackticketMainEntity.FieldCode, tbackticketMainEntity.Code);
            sqlBuilder.SetValue(tbackticketMainEntity.FieldName, tbackticketMainEntity.Name);
            sqlBuilder.SetValue(tbackticketMainEntity.FieldBackMoney, tbackticketMainEntity.BackMoney);
            sqlBuilder.SetValue(tbackticketMainEntity.FieldBackCount, tbackticketMainEntity.BackCount);
            sqlBuilder.SetValue(tbackticketMainEntity.FieldBackSaleTimes, tbackticketMainEntity.BackSaleTimes);
            sqlBuilder.SetValue(tbackticketMainEntity.FieldTPayWayID, tbackticketMainEntity.TPayWayID);
            sqlBuilder.SetValue(tbackticketMainEntity.FieldEnabled, tbackticketMainEntity.Enabled);
            sqlBuilder.SetValue(tbackticketMainEntity.FieldDeletionStateCode, tbackticketMainEntity.DeletionStateCode);
            sqlBuilder.SetValue(tbackticketMainEntity.FieldSortCode, tbackticketMainEntity.SortCode);
            sqlBuilder.SetValue(tbackticketMainEntity.FieldDescription, tbackticketMainEntity.Description);
            sqlBuilder.SetValue(tbackticketMainEntity.FieldT_PayInfoid, tbackticketMainEntity.T_PayInfoid);
            sqlBuilder.SetValue(tbackticketMainEntity.FieldIType, tbackticketMainEntity.IType);
            sqlBuilder.SetValue(tbackticketMainEntity.FieldMerchantInfoID, tbackticketMainEntity.MerchantInfoID);
        }

        public int Delete(int id)
        {
            // Builds an Id filter and hands it to the inherited Delete.
            return Delete(new KeyValuePair<string, object>(tbackticketMainEntity.FieldId, id));
        }


        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        public string GetUpdateLog(tbackticketMainEntity newEntity)
        {
            // Loads the stored row by the new entity's Id, which must not be null, because the
            // resulting empty string cannot be parsed as an int.
            tbackticketMainEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder oUpdateLog = new StringBuilder();
            // The loaded entity is always exactly tbackticketMainEntity, so a newEntity of a
            // subclass, or one that Equals treats as equal, gives an empty string.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // 不相等
                if (oldEntity.Equals(newEntity) == false)
                {
                    // Walks all public properties in reflection order and appends whatever
                    // BuildUpdateLog makes of each old and new pair, labelled by GetPropertyName.
                    PropertyInfo[] properties = typeof(tbackticketMainEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object oOldValue = properties[i].GetValue(oldEntity, null);
                        object oNewValue = properties[i].GetValue(newEntity, null);
                        oUpdateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oOldValue, oNewValue));
                    }
                }
            }
            return oUpdateLog.ToString();
        }

        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">参数</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tbackticketMainEntity newEntity = new tbackticketMainEntity();
            // Reads just the one stored value through GetProperty; the new empty entity only
            // supplies the caption for parameter.Key.
            object oOldValue = GetProperty(id, parameter.Key);
            object oNewValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oOldValue, oNewValue);
        }

        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tbackticketMainEntity oldEntity = GetEntity(id);

            StringBuilder oUpdateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys are looked up by reflection as property names, so a key that is not an
                // exact property name throws; with no parameters the result is an empty string.
                object oOldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object oNewValue = parameter.Value;
                oUpdateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oOldValue, oNewValue));
            }

            return oUpdateLog.ToString();
        }
    }
}
