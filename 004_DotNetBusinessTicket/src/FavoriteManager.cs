/*
 * Reads and writes rows of the favorites table through inherited BaseManager helpers; each row
 * links a user id to a module id. AddEntity and UpdateEntity build SQL with SQLBuilder and share
 * SetEntity for the business columns. The audit columns are added separately: the user fields come
 * from UserInfo when it is set, and the timestamps from the database clock. How AddEntity gets the
 * new Id depends on Identity, ReturnId and the database type. The GetUpdateLog overloads compare
 * stored values with new ones through BuildUpdateLog, and BatchAdd inserts one favorite per module
 * id.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.Ticket
{
    /// <summary>
    /// 用户自定义功能
    /// </summary>
    public class FavoriteManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public FavoriteManager()
        {
            // CurrentTableName and PrimaryKey must be set before any inherited helper runs, since
            // GetEntity and AddEntity build their SQL from them.
            CurrentTableName = FavoriteEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo"></param>
        public FavoriteManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this()
        {
            // The parameterless constructor runs first, so the table name is already set here.
            // UserInfo may be null for AddEntity and UpdateEntity, but BatchAdd reads UserInfo.Id.
            this.DbHelper = dbHelper;
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 通过{Id}获取实体
        /// </summary>
        /// <param name="id">主键</param>
        public FavoriteEntity GetEntity(string id)
        {
            // id must parse as an int, or int.Parse throws before any query runs. A FavoriteEntity
            // is always constructed from the returned table, even when no row matches.
            return new FavoriteEntity(GetDataTable(new KeyValuePair<string, object>(FavoriteEntity.FieldId, int.Parse(id))));
        }

        /// <summary>
        /// 通过Code获取实体
        /// </summary>
        /// <param name="code">编码</param>
        public FavoriteEntity GetEntityByCode(string code)
        {
            // Like GetEntity, this always returns a new object, whether or not any row has this
            // code.
            return new FavoriteEntity(GetDataTable(new KeyValuePair<string, object>(FavoriteEntity.FieldCode, code)));
        }

        /// <summary>
        /// 插入一行.
        /// </summary>
        /// <returns>主键{Id}</returns>
        public string AddEntity(FavoriteEntity favoriteEntity)
        {
            string result = string.Empty;
            // A missing or zero SortCode is replaced with the next value from
            // BaseClass.GetSequence for this table; for example, 0 never reaches the database,
            // while 5 is kept.
            if (!favoriteEntity.SortCode.HasValue || favoriteEntity.SortCode.Value == 0)
            {
                favoriteEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, FavoriteEntity.FieldId);
            // Key cases: without Identity, the caller's Id is written as given. With Identity and
            // no ReturnId on Oracle or DB2, a SEQ_ sequence fills the key inside the insert. With
            // Identity otherwise on Oracle or DB2, the Id is fetched first. On any other database
            // with Identity, no Id is written.
            if (!Identity)
            {
                sqlBuilder.SetValue(FavoriteEntity.FieldId, favoriteEntity.Id);
            }
            else if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
            {
                if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    // The sequence name is SEQ_ plus the upper-cased table name; for example, a
                    // table named abc gives SEQ_ABC.NEXTVAL.
                    sqlBuilder.SetFormula(FavoriteEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                {
                    sqlBuilder.SetFormula(FavoriteEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                }
            }
            else if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
            {
                // Only a null Id is replaced. The sequence value arrives as a string, must parse
                // as an int, and also becomes the return value. A caller-set Id is written
                // unchanged, and the result stays empty.
                if (favoriteEntity.Id == null)
                {
                    BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                    result = baseSequenceManager.GetSequence(CurrentTableName);
                    favoriteEntity.Id = int.Parse(result);
                }
                sqlBuilder.SetValue(FavoriteEntity.FieldId, favoriteEntity.Id);
            }
            SetEntity(sqlBuilder, favoriteEntity);
            // Without a UserInfo, the creator and modifier columns are left out, while CreateOn
            // and ModifiedOn are still taken from the database clock.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(FavoriteEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(FavoriteEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(FavoriteEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(FavoriteEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(FavoriteEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(FavoriteEntity.FieldModifiedOn);
            // Only here is EndInsert's value returned as the Id. Other paths return the sequence
            // value fetched above or an empty string.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }

        /// <summary>
        /// 通过Id更新记录.
        /// </summary>
        /// <returns>影响的行数.</returns>
        public int UpdateEntity(FavoriteEntity favoriteEntity)
        {
            // Matches the row by Id and never touches the Create columns; it returns EndUpdate's
            // count.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, favoriteEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(FavoriteEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(FavoriteEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(FavoriteEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(FavoriteEntity.FieldId, favoriteEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL语句生成器</param>
        /// <param name="favoriteEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, FavoriteEntity favoriteEntity)
        {
            // The same seven columns are written on insert and update, so an update sets every one
            // of them from the entity, not only the changed ones.
            sqlBuilder.SetValue(FavoriteEntity.FieldCode, favoriteEntity.Code);
            sqlBuilder.SetValue(FavoriteEntity.FieldUserId, favoriteEntity.UserId);
            sqlBuilder.SetValue(FavoriteEntity.FieldModuleId, favoriteEntity.ModuleId);
            sqlBuilder.SetValue(FavoriteEntity.FieldSortCode, favoriteEntity.SortCode);
            sqlBuilder.SetValue(FavoriteEntity.FieldDeletionStateCode, favoriteEntity.DeletionStateCode);
            sqlBuilder.SetValue(FavoriteEntity.FieldEnabled, favoriteEntity.Enabled);
            sqlBuilder.SetValue(FavoriteEntity.FieldDescription, favoriteEntity.Description);
        }

        /// <summary>
        /// 获取更新日志 方便调用
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(FavoriteEntity newEntity)
        {
            // Loads the stored row by the new entity's Id. If Equals reports a difference, every
            // public property is passed to BuildUpdateLog; otherwise the log is empty.
            FavoriteEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                foreach (PropertyInfo info in typeof(FavoriteEntity).GetProperties())
                {
                    object oldValue = info.GetValue(oldEntity, null);
                    object newValue = info.GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(info.Name, oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }

        /// <summary>
        /// 获取更新日志 方便调用
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // Compares only the single stored value named by the key with the new value.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志 方便调用
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            FavoriteEntity entity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be a FavoriteEntity property name. For an unknown name,
                // Type.GetProperty returns null and the GetValue call then throws.
                object oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldValue, newValue));
            }
            return updateLog.ToString();
        }

        /// <summary>
        /// 批量添加：给当前用户逐个添加子功能模块
        /// </summary>
        /// <param name="ids">子功能模块</param>
        /// <returns>影响行数</returns>
        public int BatchAdd(string[] ids)
        {
            // Counts calls rather than database results, so three ids return 3. An id that is not
            // an int, or a null UserInfo, throws partway through, leaving the earlier rows already
            // inserted.
            int result = 0;
            foreach (string id in ids)
            {
                // SortCode is left unset, so AddEntity assigns one from the sequence for each new
                // row.
                FavoriteEntity favoriteEntity = new FavoriteEntity();
                favoriteEntity.UserId = int.Parse(UserInfo.Id);
                favoriteEntity.ModuleId = int.Parse(id);
                favoriteEntity.DeletionStateCode = 0;
                favoriteEntity.Enabled = 1;
                AddEntity(favoriteEntity);
                result++;
            }
            return result;
        }
    }
}
