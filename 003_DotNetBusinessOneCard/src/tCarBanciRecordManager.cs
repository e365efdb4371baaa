/*
 * Stores and reads the rows of one table through the shared BaseManager machinery. The
 * constructors fix the table name, the "Id" key column and the identity flag. Add and Update build
 * INSERT and UPDATE statements with SQLBuilder, and the lookups turn a filtered DataTable into an
 * entity. AddEntity chooses how the Id column is filled from the Identity and ReturnId flags and
 * the database type, then adds the business and audit columns. The GetUpdateLog overloads read the
 * stored values first and hand each old and new value to BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
	/// tCarBanciRecordManager:业务逻辑类
	/// </summary>
    public class tCarBanciRecordManager : BaseManager, IBaseManager
	{

        #region 构造函数
        /// <summary>
        /// Every other constructor chains down to this one, so the table name, the key column and
        /// the identity flag from the entity's keyIsIdentity are always set first.
        /// </summary>
        public tCarBanciRecordManager()
		{
			CurrentTableName = tCarBanciRecordEntity.TableName;
			PrimaryKey = "Id";
            Identity = tCarBanciRecordEntity.keyIsIdentity;
		}

		/// <summary>
		/// Keeps the same key and identity defaults but targets another table name; SetEntity still
		/// writes the same column list, so that table must have those columns.
		/// </summary>
		public tCarBanciRecordManager(string tableName)
		{
			CurrentTableName = tableName;
			PrimaryKey = "Id";
            Identity = tCarBanciRecordEntity.keyIsIdentity;
		}
        #endregion

        #region 构造函数

        /// <summary>
        /// The chained default constructor runs before the helper is stored, so the table and key
        /// settings are already in place.
        /// </summary>
        public tCarBanciRecordManager(IDbHelper dbHelper)
            : this()
        {
            DbHelper = dbHelper;
        }

        public tCarBanciRecordManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }


        public tCarBanciRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }


        /// <summary>
        /// The whole chain runs first and sets the entity's own table name, which tableName then
        /// replaces.
        /// </summary>
        public tCarBanciRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }

        /// <summary>
        /// Only stores dtOptionInfo on the base class; nothing in this class reads it.
        /// </summary>
        public tCarBanciRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 增加
        public string Add(tCarBanciRecordEntity tCarBanciRecordEntity)
        {
            return AddEntity(tCarBanciRecordEntity);
        }


        /// <summary>
        /// Writes identity and returnId into the manager's own Identity and ReturnId; they are not
        /// reset afterwards, so a later Add(entity) on the same instance keeps using them.
        /// </summary>
        public string Add(tCarBanciRecordEntity tCarBanciRecordEntity, bool identity, bool returnId)
        {
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tCarBanciRecordEntity);
        }

        #endregion

        #region 更新
        public int Update(tCarBanciRecordEntity tCarBanciRecordEntity)
        {
            return UpdateEntity(tCarBanciRecordEntity);
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 获得一个实体
        /// </summary>
        public tCarBanciRecordEntity GetEntity(string id)
        {
            // int.Parse throws on a null or non-numeric id instead of returning an empty entity.
            return GetEntity(int.Parse(id));
        }
        /// <summary>
        /// 获得一个实体
        /// </summary>
        public tCarBanciRecordEntity GetEntity(int id)
        {
            // Fetches the rows whose Id column equals id through the base GetDataTable, and the
            // entity constructor reads its values from that table.
            tCarBanciRecordEntity tCarBanciRecordEntity = new tCarBanciRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(tCarBanciRecordEntity.FieldId, id)));
            return tCarBanciRecordEntity;
        }


        /// <summary>
        /// 获得一个实体
        /// </summary>
        public tCarBanciRecordEntity GetEntityByCode(string code)
        {
            // Same lookup as by Id, but it filters on the Code column.
            tCarBanciRecordEntity tCarBanciRecordEntity = new tCarBanciRecordEntity(this.GetDataTable(new KeyValuePair<string, object>(tCarBanciRecordEntity.FieldCode, code)));
            return tCarBanciRecordEntity;
        }
        #endregion

        #region 内部方法

        #region public string AddEntity(tCarBanciRecordEntity tCarBanciRecordEntity)
        /// <summary>
        /// Returns the new key as a string in only two cases: an identity key on SQL Server or
        /// MySQL, where EndInsert's result is returned, and an identity key with ReturnId on Oracle
        /// or DB2, when Id was null and the key was fetched here. Every other path inserts and
        /// returns an empty string.
        /// </summary>
        public string AddEntity(tCarBanciRecordEntity tCarBanciRecordEntity)
        {
            string sequence = string.Empty;
            // A SortCode of null or 0 counts as unset and is replaced from BaseClass.GetSequence
            // for the current table; any other value is kept.
            if (tCarBanciRecordEntity.SortCode == null || tCarBanciRecordEntity.SortCode == 0)
            {
                // 自动排序
                tCarBanciRecordEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tCarBanciRecordEntity.FieldId);

            // 先判断是不是自增长，再做处理
            if (!Identity)
            {
                // Without an identity key, the caller's Id is inserted exactly as given.
                sqlBuilder.SetValue(tCarBanciRecordEntity.FieldId, tCarBanciRecordEntity.Id);
            }
            else
            {
                //忽略掉自增主键，采用序列的方式做插入
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    // Oracle and DB2 draw the key inside the statement from a sequence named SEQ_
                    // plus the upper-cased table name. For a table named ab, this gives
                    // SEQ_AB.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_AB on DB2. No key is
                    // returned on this path.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tCarBanciRecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tCarBanciRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // 自增主键，直接返回主键
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // 判断非空
                        if (tCarBanciRecordEntity.Id== null)
                        {
                            if (string.IsNullOrEmpty(sequence))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                // The key is fetched before the insert so it can be written and
                                // returned; int.Parse requires the sequence text to be numeric.
                                sequence = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            tCarBanciRecordEntity.Id = int.Parse(sequence);
                        }

                        // On Oracle or DB2 with ReturnId, an Id already on the entity is kept. SQL
                        // Server and MySQL skip this block and leave the key to the database.
                        sqlBuilder.SetValue(tCarBanciRecordEntity.FieldId, tCarBanciRecordEntity.Id);
                    }
                }
            }
            // Business columns are set after the key and before the audit columns.
            SetEntity(sqlBuilder, tCarBanciRecordEntity);

            // 创建用户
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tCarBanciRecordEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tCarBanciRecordEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Creation and modification times come from the database clock through SetDBNow and
            // are set even when UserInfo is null; the user id and name are written only when
            // UserInfo is present.
            sqlBuilder.SetDBNow(tCarBanciRecordEntity.FieldCreateOn);
            // 修改用户
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tCarBanciRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tCarBanciRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tCarBanciRecordEntity.FieldModifiedOn);
            // This is the only place where EndInsert's return value is used.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                sequence = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return sequence;
        }
        #endregion

        #region public int UpdateEntity(tCarBanciRecordEntity tCarBanciRecordEntity)
        /// <summary>
        /// Updates the row whose Id matches the entity's Id. Creation columns are left untouched.
        /// Every SetEntity column is written whatever its value, together with fresh modification
        /// fields.
        /// </summary>
        public int UpdateEntity(tCarBanciRecordEntity tCarBanciRecordEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, tCarBanciRecordEntity);
            // 修改用户
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tCarBanciRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tCarBanciRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tCarBanciRecordEntity.FieldModifiedOn);
            // Id appears only in the WHERE clause and never in the SET list, so an update cannot
            // change the key.
            sqlBuilder.SetWhere(tCarBanciRecordEntity.FieldId, tCarBanciRecordEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, tCarBanciRecordEntity tCarBanciRecordEntity)
        /// <summary>
        /// Insert and update both use this, so they write the same ten columns; the key and the
        /// audit columns are left to the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tCarBanciRecordEntity tCarBanciRecordEntity)
        {
            sqlBuilder.SetValue(tCarBanciRecordEntity.FieldName, tCarBanciRecordEntity.Name);
            sqlBuilder.SetValue(tCarBanciRecordEntity.FieldCode, tCarBanciRecordEntity.Code);
            sqlBuilder.SetValue(tCarBanciRecordEntity.FieldEquipID, tCarBanciRecordEntity.EquipID);
            sqlBuilder.SetValue(tCarBanciRecordEntity.FieldSeatNumber, tCarBanciRecordEntity.SeatNumber);
            sqlBuilder.SetValue(tCarBanciRecordEntity.FieldPeopleID, tCarBanciRecordEntity.PeopleID);
            sqlBuilder.SetValue(tCarBanciRecordEntity.FieldActiveTime, tCarBanciRecordEntity.ActiveTime);
            sqlBuilder.SetValue(tCarBanciRecordEntity.FieldEnabled, tCarBanciRecordEntity.Enabled);
            sqlBuilder.SetValue(tCarBanciRecordEntity.FieldDeletionStateCode, tCarBanciRecordEntity.DeletionStateCode);
            sqlBuilder.SetValue(tCarBanciRecordEntity.FieldSortCode, tCarBanciRecordEntity.SortCode);
            sqlBuilder.SetValue(tCarBanciRecordEntity.FieldDescription, tCarBanciRecordEntity.Description);
        }
        #endregion

        #region 删除

        public int Delete(int id)
        {
            // Deletes by equality on the Id column through the base Delete and returns its int
            // result.
            return Delete(new KeyValuePair<string, object>(tCarBanciRecordEntity.FieldId, id));
        }
        #endregion

        #region GetUpdateLog
        /// <summary>
        /// Compares a changed entity with the stored row that has the same Id. Returns an empty
        /// string when the two are equal by Equals. Otherwise each public property is passed to
        /// BuildUpdateLog with its display name from GetPropertyName, and the pieces are joined in
        /// reflection order.
        /// </summary>
        public string GetUpdateLog(tCarBanciRecordEntity newEntity)
        {
            // Id goes through ToString and int.Parse, so newEntity must carry an Id; a null
            // nullable Id becomes an empty string and makes int.Parse throw.
            tCarBanciRecordEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strLog = new StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    PropertyInfo[] ps = typeof(tCarBanciRecordEntity).GetProperties();
                    for (int i = 0; i < ps.Length; i++)
                    {
                        object oldValue = ps[i].GetValue(oldEntity, null);
                        object newValue = ps[i].GetValue(newEntity, null);
                        strLog.Append(BuildUpdateLog(ps[i].Name, newEntity.GetPropertyName(ps[i].Name), oldValue, newValue));
                    }
                }
            }
            return strLog.ToString();
        }
        /// <summary>
        /// 获取文本修改日志模板
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">参数</param>
        /// <returns>文本修改日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tCarBanciRecordEntity tCarBanciRecordEntity = new tCarBanciRecordEntity();
            // Reads only the one stored column through the base GetProperty; the blank entity
            // serves only to look up the display name for parameter.Key.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tCarBanciRecordEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }


        /// <summary>
        /// 获取文本修改日志模板
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>文本修改日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored entity once, then for each pair reads the property whose C# name
            // equals the key.
            tCarBanciRecordEntity oldEntity = this.GetEntity(id);
            StringBuilder strLog = new StringBuilder();

            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Type.GetProperty returns null for an unknown or differently cased name, which
                // makes GetValue throw, so every key must be an exact property name.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                strLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // An empty parameter list gives an empty string.
            return strLog.ToString();
        }
        #endregion
        #endregion
    }
}
