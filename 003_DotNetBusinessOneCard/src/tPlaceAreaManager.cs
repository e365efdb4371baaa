/*
 * Keeps rows that describe an area by name, code and PlaceID, together with its seat layout:
 * whether seats are used, row and column counts, all, valid and no-seat totals, TextType, and the
 * empty and build row and column values. Constructors choose the table, the "Id" key, the DbHelper
 * and the UserInfo. Inserts and updates are built with SQLBuilder from the single column list in
 * SetEntity, with audit columns stamped from UserInfo. Reads go through GetDataTable or
 * GetProperty on the base manager. The GetUpdateLog overloads compare stored values with new ones
 * and return the differences as a string, so they belong before the save.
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
    /// 场馆的场地区域表
    /// </summary>
    public class tPlaceAreaManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Defaults the table to tPlaceAreaEntity.TableName, the key to "Id" and Identity to the
        /// entity's keyIsIdentity. The DbHelper and UserInfo constructors run this first.
        /// </summary>
        public tPlaceAreaManager()
        {
            this.CurrentTableName = tPlaceAreaEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tPlaceAreaEntity.keyIsIdentity;
        }

        /// <summary>
        /// Points the manager at another table while keeping the tPlaceAreaEntity column names, so
        /// that table needs the same columns.
        /// </summary>
        public tPlaceAreaManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tPlaceAreaEntity.keyIsIdentity;
        }

        public tPlaceAreaManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public tPlaceAreaManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public tPlaceAreaManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// The chain sets the defaults, then DbHelper, then UserInfo, and only then this table
        /// name, which overrides the default.
        /// </summary>
        public tPlaceAreaManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        public tPlaceAreaManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="tPlaceAreaEntity">实体</param>
        public string Add(tPlaceAreaEntity tPlaceAreaEntity)
        {
            return this.AddEntity(tPlaceAreaEntity);
        }

        /// <summary>
        /// 增加记录 自动判断是否自增列，返回插入ID
        /// </summary>
        /// <param name="tPlaceAreaEntity">实体</param>
        public string Add(tPlaceAreaEntity tPlaceAreaEntity, bool identity, bool returnId)
        {
            // ReturnId is kept on the instance and passed into the SQLBuilder in AddEntity, so it
            // persists for later calls on this manager.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tPlaceAreaEntity);
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="tPlaceAreaEntity">实体</param>
        public int Update(tPlaceAreaEntity tPlaceAreaEntity)
        {
            return this.UpdateEntity(tPlaceAreaEntity);
        }

        public tPlaceAreaEntity GetEntity(string id)
        {
            // Fills an entity from the rows that GetDataTable returns when filtering Id by the
            // given value.
            tPlaceAreaEntity tPlaceAreaEntity = new tPlaceAreaEntity(this.GetDataTable(new KeyValuePair<string, object>(tPlaceAreaEntity.FieldId, id)));
            return tPlaceAreaEntity;
        }

        public tPlaceAreaEntity GetEntityByCode(string code)
        {
            // Uses the same lookup with the Code column as the filter instead of the key.
            tPlaceAreaEntity tPlaceAreaEntity = new tPlaceAreaEntity(this.GetDataTable(new KeyValuePair<string, object>(tPlaceAreaEntity.FieldCode,code)));
            return tPlaceAreaEntity;
        }

        public string AddEntity(tPlaceAreaEntity tPlaceAreaEntity)
        {
            string id = string.Empty;
            // Identity is cleared, so the key is the caller's non-empty Id or, failing that, a new
            // GUID.
            this.Identity = false;
            // Fills a null or zero SortCode from BaseClass.GetSequence for the current table. For
            // example, an area created with SortCode 0 gets the next table sequence value, while
            // SortCode 12 is left alone.
            if (tPlaceAreaEntity.SortCode == null || tPlaceAreaEntity.SortCode == 0)
            {
                tPlaceAreaEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // Keeps a caller-given Id as the result. If it is an empty string, it fails the
            // IsNullOrEmpty check below and a GUID takes its place.
            if (tPlaceAreaEntity.Id != null)
            {
                id = tPlaceAreaEntity.Id.ToString();
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tPlaceAreaEntity.FieldId);
            if (!this.Identity)
            {
                if (string.IsNullOrEmpty(tPlaceAreaEntity.Id))
                {
                    id = BaseBusinessLogic.NewGuid();
                    // Storing the GUID on the entity lets the caller reuse the object, for example
                    // to update it, with the key that was actually inserted.
                    tPlaceAreaEntity.Id = id;
                }
                sqlBuilder.SetValue(tPlaceAreaEntity.FieldId, tPlaceAreaEntity.Id.ToString());
            }
            else
            {
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tPlaceAreaEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tPlaceAreaEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (string.IsNullOrEmpty(tPlaceAreaEntity.Id))
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tPlaceAreaEntity.Id = id;
                        }
                        sqlBuilder.SetValue(tPlaceAreaEntity.FieldId, tPlaceAreaEntity.Id);
                    }
                }
            }
            this.SetEntity(sqlBuilder, tPlaceAreaEntity);
            // The creator and modifier id and real name are written only when UserInfo is set.
            // Both timestamps are set regardless through SetDBNow.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tPlaceAreaEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPlaceAreaEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tPlaceAreaEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tPlaceAreaEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPlaceAreaEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tPlaceAreaEntity.FieldModifiedOn);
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
        /// Rewrites every column that SetEntity lists, including all the seat fields, and refreshes
        /// only the modifier audit columns. The create columns keep their first values, and the
        /// WHERE clause limits the change to the entity's Id.
        /// </summary>
        public int UpdateEntity(tPlaceAreaEntity tPlaceAreaEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            this.SetEntity(sqlBuilder, tPlaceAreaEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tPlaceAreaEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPlaceAreaEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tPlaceAreaEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(tPlaceAreaEntity.FieldId, tPlaceAreaEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// The seat counts and the empty and build row and column values are stored exactly as the
        /// entity holds them. Nothing here derives one from another, for example AllSeatCount from
        /// SeatRowsCount and SeatColumnsCount, so callers keep them consistent. Insert and update
        /// both use this list, so a new column added here is saved by both.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tPlaceAreaEntity tPlaceAreaEntity)
        {
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldName, tPlaceAreaEntity.Name);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldCode, tPlaceAreaEntity.Code);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldPlaceID, tPlaceAreaEntity.PlaceID);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldIsUseSeat, tPlaceAreaEntity.IsUseSeat);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldSeatRowsCount, tPlaceAreaEntity.SeatRowsCount);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldSeatColumnsCount, tPlaceAreaEntity.SeatColumnsCount);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldAllSeatCount, tPlaceAreaEntity.AllSeatCount);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldValidSeatCount, tPlaceAreaEntity.ValidSeatCount);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldNoseatCount, tPlaceAreaEntity.NoseatCount);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldTextType, tPlaceAreaEntity.TextType);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldEnabled, tPlaceAreaEntity.Enabled);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldDeletionStateCode, tPlaceAreaEntity.DeletionStateCode);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldSortCode, tPlaceAreaEntity.SortCode);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldDescription, tPlaceAreaEntity.Description);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldEmptyRow, tPlaceAreaEntity.EmptyRow);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldEmptyColumn, tPlaceAreaEntity.EmptyColumn);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldBuildColumn, tPlaceAreaEntity.BuildColumn);
            sqlBuilder.SetValue(tPlaceAreaEntity.FieldBuildRow, tPlaceAreaEntity.BuildRow);
        }

        public int Delete(string id)
        {
            // Builds a single Id filter and defers to the base Delete, which removes the matching
            // rows.
            KeyValuePair<string, object>[] parameters =
            {
                new KeyValuePair<string, object>(tPlaceAreaEntity.FieldId, id)
            };
            return Delete(parameters);
        }

        /// <summary>
        /// 编辑更新日志 判断类型，根据不同的对象类型记录日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(tPlaceAreaEntity newEntity)
        {
            // Reads the current stored area first. Calling this after the update is saved would
            // compare the new values with themselves.
            tPlaceAreaEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // An exact type match and a false Equals are both required; otherwise the log is
            // empty. Each public property of tPlaceAreaEntity then adds one BuildUpdateLog piece,
            // labelled through GetPropertyName.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] propertyInfoArray = typeof(tPlaceAreaEntity).GetProperties();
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
            tPlaceAreaEntity tPlaceAreaEntity = new tPlaceAreaEntity();
            // Fetches only the stored value of that one key through the base GetProperty. The
            // fresh entity is used solely to look up the key's display name.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return base.BuildUpdateLog(parameter.Key, tPlaceAreaEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 日志列表
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tPlaceAreaEntity oldEntity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in parameters)
            {
                // Fails with an exception when a key is not a public property name of the entity,
                // because Type.GetProperty then returns null. The stored row is read once for all
                // pairs, and the pieces follow list order.
                object oldValue = oldEntity.GetType().GetProperty(pair.Key).GetValue(oldEntity, null);
                object newValue = pair.Value;
                builder.Append(base.BuildUpdateLog(pair.Key, oldEntity.GetPropertyName(pair.Key), oldValue, newValue));
            }
            return builder.ToString();
        }
    }
}
