/*
 * Stores and edits rows that hold a name, a code, a person id, a place type and a TimelimId, plus
 * enabled, deletion-state, sort and audit columns, by building SQL with SQLBuilder on top of the
 * BaseManager plumbing. The constructors fix the table, the "Id" key, the DbHelper and the
 * UserInfo that every later call uses. Add and Update hand off to AddEntity and UpdateEntity. Both
 * of those write the business columns through SetEntity and then stamp the audit columns from
 * UserInfo. The GetUpdateLog overloads read the stored row and compare it with the new values to
 * build a change-log string, so they need to run before the change is saved.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 场馆管理员表
    /// </summary>
    public class tPlaceAdminManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// The table name comes from tPlaceAdminEntity.TableName, the key column is "Id", and
        /// Identity starts from the entity's keyIsIdentity flag. The DbHelper and UserInfo
        /// constructors chain here first and then add their own settings.
        /// </summary>
        public tPlaceAdminManager()
        {
            this.CurrentTableName = tPlaceAdminEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tPlaceAdminEntity.keyIsIdentity;
        }

        /// <summary>
        /// Uses the same settings as the default constructor but against a caller-named table. That
        /// table must carry the same columns, because SetEntity and the lookups still use the
        /// tPlaceAdminEntity field names.
        /// </summary>
        public tPlaceAdminManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tPlaceAdminEntity.keyIsIdentity;
        }

        public tPlaceAdminManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public tPlaceAdminManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public tPlaceAdminManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// Runs this(), this(dbHelper) and this(dbHelper, userInfo) first, so the table name given
        /// here is the last one set and replaces the entity's default.
        /// </summary>
        public tPlaceAdminManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        public tPlaceAdminManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="tPlaceAdminEntity">实体</param>
        public string Add(tPlaceAdminEntity tPlaceAdminEntity)
        {
            return this.AddEntity(tPlaceAdminEntity);
        }

        /// <summary>
        /// 增加记录 自动判断是否自增列，返回插入ID
        /// </summary>
        /// <param name="tPlaceAdminEntity">实体</param>
        public string Add(tPlaceAdminEntity tPlaceAdminEntity, bool identity, bool returnId)
        {
            this.Identity = identity;
            // ReturnId stays on the manager and is handed to the SQLBuilder that AddEntity
            // creates, so it also applies to later Add calls on the same instance.
            this.ReturnId = returnId;
            return this.AddEntity(tPlaceAdminEntity);
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="tPlaceAdminEntity">实体</param>
        public int Update(tPlaceAdminEntity tPlaceAdminEntity)
        {
            return this.UpdateEntity(tPlaceAdminEntity);
        }

        public tPlaceAdminEntity GetEntity(string id)
        {
            // Builds the entity from the rows GetDataTable returns for a filter on the Id column.
            tPlaceAdminEntity tPlaceAdminEntity = new tPlaceAdminEntity(this.GetDataTable(new KeyValuePair<string, object>(tPlaceAdminEntity.FieldId, id)));
            return tPlaceAdminEntity;
        }

        public tPlaceAdminEntity GetEntityByCode(string code)
        {
            // Works like GetEntity but filters on the Code column, so a record is found by its
            // code rather than its key.
            tPlaceAdminEntity tPlaceAdminEntity = new tPlaceAdminEntity(this.GetDataTable(new KeyValuePair<string, object>(tPlaceAdminEntity.FieldCode,code)));
            return tPlaceAdminEntity;
        }

        public string AddEntity(tPlaceAdminEntity tPlaceAdminEntity)
        {
            string id = string.Empty;
            // With Identity cleared, the insert takes the GUID path below: a non-empty Id supplied
            // by the caller is kept, and otherwise a new GUID becomes the key.
            this.Identity = false;
            // A missing or zero SortCode is replaced by the next value that BaseClass.GetSequence
            // gives for this table. For example, SortCode 0 is replaced and SortCode 5 is kept.
            if (tPlaceAdminEntity.SortCode == null || tPlaceAdminEntity.SortCode == 0)
            {
                tPlaceAdminEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // A caller-supplied Id becomes the return value. An empty-string Id is copied too, but
            // it then fails the IsNullOrEmpty test below and is replaced by a GUID.
            if (tPlaceAdminEntity.Id != null)
            {
                id = tPlaceAdminEntity.Id.ToString();
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tPlaceAdminEntity.FieldId);
            if (!this.Identity)
            {
                if (string.IsNullOrEmpty(tPlaceAdminEntity.Id))
                {
                    id = BaseBusinessLogic.NewGuid();
                    // The GUID is written back to the entity, so after the insert the caller's
                    // object holds the same key that was stored and returned.
                    tPlaceAdminEntity.Id = id;
                }
                sqlBuilder.SetValue(tPlaceAdminEntity.FieldId, tPlaceAdminEntity.Id.ToString());
            }
            else
            {
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tPlaceAdminEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tPlaceAdminEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (string.IsNullOrEmpty(tPlaceAdminEntity.Id))
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tPlaceAdminEntity.Id = id;
                        }
                        sqlBuilder.SetValue(tPlaceAdminEntity.FieldId, tPlaceAdminEntity.Id);
                    }
                }
            }
            this.SetEntity(sqlBuilder, tPlaceAdminEntity);
            // Without UserInfo, the creator and modifier id and name are left out of the insert.
            // CreateOn and ModifiedOn are still set through SetDBNow either way.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tPlaceAdminEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPlaceAdminEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tPlaceAdminEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tPlaceAdminEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPlaceAdminEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tPlaceAdminEntity.FieldModifiedOn);
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Access || this.DbHelper.CurrentDbType == CurrentDbType.SqlServerCe))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return id;
        }

        /// <summary>
        /// Sends every column that SetEntity lists, not only the changed ones, so the entity passed
        /// in should hold the full record. The create columns are not touched, which keeps the
        /// original creator and creation time.
        /// </summary>
        public int UpdateEntity(tPlaceAdminEntity tPlaceAdminEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            this.SetEntity(sqlBuilder, tPlaceAdminEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tPlaceAdminEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPlaceAdminEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tPlaceAdminEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(tPlaceAdminEntity.FieldId, tPlaceAdminEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// This is the single list of business columns shared by insert and update, so a new column
        /// needs a line here to be saved by both.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tPlaceAdminEntity tPlaceAdminEntity)
        {
            sqlBuilder.SetValue(tPlaceAdminEntity.FieldName, tPlaceAdminEntity.Name);
            sqlBuilder.SetValue(tPlaceAdminEntity.FieldCode, tPlaceAdminEntity.Code);
            sqlBuilder.SetValue(tPlaceAdminEntity.FieldPeopleID, tPlaceAdminEntity.PeopleID);
            sqlBuilder.SetValue(tPlaceAdminEntity.FieldEnabled, tPlaceAdminEntity.Enabled);
            sqlBuilder.SetValue(tPlaceAdminEntity.FieldDeletionStateCode, tPlaceAdminEntity.DeletionStateCode);
            sqlBuilder.SetValue(tPlaceAdminEntity.FieldSortCode, tPlaceAdminEntity.SortCode);
            sqlBuilder.SetValue(tPlaceAdminEntity.FieldDescription, tPlaceAdminEntity.Description);
            sqlBuilder.SetValue(tPlaceAdminEntity.FieldPlaceType, tPlaceAdminEntity.PlaceType);
            sqlBuilder.SetValue(tPlaceAdminEntity.FieldTimelimId, tPlaceAdminEntity.TimelimId);
        }

        public int Delete(string id)
        {
            // Wraps the key in a one-pair filter and lets the base Delete remove the rows whose Id
            // matches.
            KeyValuePair<string, object>[] parameters =
            {
                new KeyValuePair<string, object>(tPlaceAdminEntity.FieldId, id)
            };
            return Delete(parameters);
        }

        /// <summary>
        /// 编辑更新日志 判断类型，根据不同的对象类型记录日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(tPlaceAdminEntity newEntity)
        {
            // Loads the stored record by newEntity.Id. If Update has already saved newEntity, the
            // stored values are the new ones and the comparison finds nothing.
            tPlaceAdminEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // Logs only when both objects are exactly the same type and Equals reports them
            // different; otherwise an empty string comes back. Each public property is then passed
            // to BuildUpdateLog with its display name from GetPropertyName, and the pieces are
            // joined in property order.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] propertyInfoArray = typeof(tPlaceAdminEntity).GetProperties();
                for (int i = 0; i < propertyInfoArray.Length; i++)
                {
                    object oldValue = propertyInfoArray[i].GetValue(oldEntity, null);
                    object newValue = propertyInfoArray[i].GetValue(newEntity, null);
                    builder.Append(base.BuildUpdateLog(propertyInfoArray[i].Name, newEntity.GetPropertyName(propertyInfoArray[i].Name), oldValue, newValue));
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// 根据修改属性编辑更新日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tPlaceAdminEntity tPlaceAdminEntity = new tPlaceAdminEntity();
            // Reads only the one stored value through the base GetProperty. The blank entity above
            // serves just to look up the display name for the key.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, tPlaceAdminEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 日志列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tPlaceAdminEntity oldEntity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                // Each key must be the exact name of a public property of the entity.
                // Type.GetProperty returns null for an unknown name, and calling GetValue on that
                // throws. The record is loaded once, and one log piece is appended per pair in
                // list order.
                object oldValue = oldEntity.GetType().GetProperty(pair.Key).GetValue(oldEntity, null);
                object newValue = pair.Value;
                builder.Append(base.BuildUpdateLog(pair.Key, oldEntity.GetPropertyName(pair.Key), oldValue, newValue));
            }
            return builder.ToString();
        }
    }
}
