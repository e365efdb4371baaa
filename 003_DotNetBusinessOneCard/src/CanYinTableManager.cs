/*
 * Maps one entity type to rows of a database table through the shared BaseManager plumbing. The
 * constructors fix the table name, the key column "Id" and whether that key is generated, and the
 * add, update, fetch and delete methods build their SQL with SQLBuilder against that table.
 * AddEntity and UpdateEntity both send the business columns through the private SetEntity and then
 * add the audit columns themselves, so the column list lives in one place. Identity and ReturnId
 * are instance state read by AddEntity. The GetUpdateLog overloads reload the stored row and hand
 * old and new values to BuildUpdateLog.
 */
using System;
using System.Collections.Generic; 
using System.Text;
using System.Data;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using DotNet.Utilities;
using DotNet.Business.OneCard;
using DotNet.Business.OneCard;
using System.Data.Common;

namespace DotNet.Business.OneCard
{
    public class CanYinTableManager : BaseManager, IBaseManager
    {

        #region 构造函数
        /// <summary>
        /// Sets the table, key column and key-generation flag from the entity type; the IDbHelper
        /// and BaseUserInfo constructors chain here, so they share these defaults.
        /// </summary>
        public CanYinTableManager()
        {
            CurrentTableName = CanYinTableEntity.TableName;
            PrimaryKey = "Id";
            Identity = CanYinTableEntity.keyIsIdentity;
        }
        /// <summary>
        /// Does not chain to the default constructor, so only the table name differs from it and no
        /// database helper or user is set here.
        /// </summary>
        public CanYinTableManager(String tableName)
        {
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = CanYinTableEntity.keyIsIdentity;
        }
        public CanYinTableManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }
        public CanYinTableManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// Chains through the helper constructor and so through the default one: defaults first,
        /// then the helper, then the user.
        /// </summary>
        public CanYinTableManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// The table name is assigned after the chained constructors have run, so it overrides the
        /// entity's default table name.
        /// </summary>
        public CanYinTableManager(IDbHelper dbHelper, BaseUserInfo userInfo, String tableName) : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }
        /// <summary>
        /// Stores the supplied DataTable in the inherited dtOptionInfo field after the helper and
        /// user have been set.
        /// </summary>
        public CanYinTableManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion CanYinTableManager 构造函数

        #region 添加实体信息
        /// <summary>
        /// 添加实体表 
        /// </summary>
        /// <param name="canYinTableEntity"></param>
        public String Add(CanYinTableEntity canYinTableEntity)
        {
            return AddEntity(canYinTableEntity);
        }
        /// <summary>
        /// 添加实体表 
        /// </summary>
        /// <param name="canYinTableEntity">实体表</param>
        /// <param name="identity">主键是否自动增长</param>
        /// <param name="returnId">返回主键值</param>
        public String Add(CanYinTableEntity canYinTableEntity, Boolean identity, Boolean returnId)
        {
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(canYinTableEntity);
        }
        #endregion public String Add(CanYinTableEntity canYinTableEntity) 添加实体信息

        #region 更新一个实体库信息
        /// <summary>
        /// 更新一个实体信息
        /// </summary>
        /// <param name="canYinTableEntity"></param>
        public Int32 Update(CanYinTableEntity canYinTableEntity)
        {
            return UpdateEntity(canYinTableEntity);
        }
        #endregion public Int32 Update(CanYinTableEntity canYinTableEntity) 更新一个实体库信息

        #region 得到实体表信息
        /// <summary>
        /// 得到实体表
        /// </summary>
        /// <param name="id"></param>
        public CanYinTableEntity GetEntity(String id)
        {
            // Int32.Parse throws on null, empty or non-numeric text such as "12a" rather than
            // returning an entity.
            return this.GetEntity(Int32.Parse(id));
        }
        /// <summary>
        /// 得到实体表
        /// </summary>
        /// <param name="id">信息id</param>
        public CanYinTableEntity GetEntity(Int32 id)
        {
            // Queries the current table for rows whose Id column equals id and lets the entity
            // constructor read the resulting DataTable.
            CanYinTableEntity canYinTableEntity = new CanYinTableEntity(GetDataTable(new KeyValuePair<String, Object>(CanYinTableEntity.FieldId, id)));
            return canYinTableEntity;
        }
        /// <summary>
        /// 得到实体表
        /// </summary>
        /// <param name="code">代码</param>
        public CanYinTableEntity GetEntityByCode(String code)
        {
            // Same lookup as GetEntity(Int32), filtered on the Code column instead of Id.
            CanYinTableEntity canYinTableEntity = new CanYinTableEntity(GetDataTable(new KeyValuePair<String, Object>(CanYinTableEntity.FieldCode, code)));
            return canYinTableEntity;
        }
        #endregion public CanYinTableEntity GetEntity(String id) 得到实体表

        #region 添加一个实体表
        /// <summary>
        /// 添加一个实体表
        /// </summary>
        /// <param name="canYinTableEntity">对象实体</param>
        public String AddEntity(CanYinTableEntity canYinTableEntity)
        {
            // Holds the key to return; it stays empty unless a sequence value is fetched below or
            // EndInsert supplies the generated key.
            String identity = String.Empty;
            // A missing or zero SortCode is replaced with the next value from
            // BaseClass.GetSequence for this table, while a nonzero SortCode from the caller is
            // kept.
            if (canYinTableEntity.SortCode == null || (canYinTableEntity.SortCode == 0 && canYinTableEntity.SortCode != null))
            {
                canYinTableEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // Identity and ReturnId are passed to the builder as well as being tested in the
            // branches below.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, CanYinTableEntity.FieldId);
            // With a key that is not generated, the caller must already have set Id, because it is
            // written as it stands.
            if (!Identity)
            {
                sqlBuilder.SetValue(CanYinTableEntity.FieldId, canYinTableEntity.Id);
            }
            else
            {
                // On Oracle or DB2 without a returned key, the Id column gets a sequence
                // expression the database evaluates; for a table named ab this is SEQ_AB.NEXTVAL
                // on Oracle and NEXT VALUE FOR SEQ_AB on DB2.
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(CanYinTableEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(CanYinTableEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // On Oracle or DB2 with ReturnId set, the key is fetched before the insert so
                    // it can be returned; an Id already present on the entity is kept, and
                    // identity then stays empty.
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (canYinTableEntity.Id == null)
                        {
                            if (String.IsNullOrEmpty(identity))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, Identity);
                                identity = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // Writes the fetched key back into the entity, so the caller's object
                            // carries the new Id after the call.
                            canYinTableEntity.Id = Int32.Parse(identity);
                        }
                        sqlBuilder.SetValue(CanYinTableEntity.FieldId, canYinTableEntity.Id);
                    }
                }
            }
            SetEntity(sqlBuilder, canYinTableEntity);
            // Creator and modifier ids and names are written only when a user is known; the two
            // timestamps below are always set to the database's current time.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CanYinTableEntity.FieldCreateUserId, this.UserInfo.Id);

                sqlBuilder.SetValue(CanYinTableEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CanYinTableEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CanYinTableEntity.FieldModifiedUserId, this.UserInfo.Id);

                sqlBuilder.SetValue(CanYinTableEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CanYinTableEntity.FieldModifiedOn);
            // On SQL Server and MySQL with a generated key, the key comes from EndInsert; on every
            // other path the method returns the value fetched at the sequence step or an empty
            // string.
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                identity = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return identity;
        }
        #endregion public string AddEntity(CanYinTableEntity canYinTableEntity) 添加一个实体表 

        #region 更新一个实体库信息
        /// <summary>
        /// 更新一个实体库信息
        ///<param name="canYinTableEntity">对象实体</param>
        /// </summary>
        public Int32 UpdateEntity(CanYinTableEntity canYinTableEntity)
        {
            // Builds an UPDATE over all SetEntity columns plus the modifier fields, so every
            // business column is overwritten with the entity's current value, unset ones included,
            // and the creator columns are left as they were.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            SetEntity(sqlBuilder, canYinTableEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CanYinTableEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CanYinTableEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CanYinTableEntity.FieldModifiedOn);
            // Only the row whose Id equals the entity's Id is targeted; the returned Int32 is what
            // EndUpdate reports.
            sqlBuilder.SetWhere(CanYinTableEntity.FieldId, canYinTableEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion public Int32 UpdateEntity(CanYinTableEntity canYinTableEntity) 更新一个实体库信息
       
        #region private void SetEntity()
        /// <summary>
        /// SetEntity
        /// </summary>
        /// <param name="sqlBuilder">数据库参数</param>  
        /// <param name="canYinTableEntity">对象实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, CanYinTableEntity canYinTableEntity)
        { 
            // Shared by insert and update, so a column added to the table must be added here to be
            // both inserted and updated; Id and the audit columns are handled by the callers.
            sqlBuilder.SetValue(CanYinTableEntity.FieldCode, canYinTableEntity.Code);
           
            sqlBuilder.SetValue(CanYinTableEntity.FieldName , canYinTableEntity.Name);
           
            sqlBuilder.SetValue(CanYinTableEntity.FieldKindno , canYinTableEntity.Kindno);
           
            sqlBuilder.SetValue(CanYinTableEntity.FieldIcount, canYinTableEntity.Icount);
           
            sqlBuilder.SetValue(CanYinTableEntity.FieldState, canYinTableEntity.State);
           
            sqlBuilder.SetValue(CanYinTableEntity.FieldArea , canYinTableEntity.Area);
           
            sqlBuilder.SetValue(CanYinTableEntity.FieldModel , canYinTableEntity.Model);
           
            sqlBuilder.SetValue(CanYinTableEntity.FieldDescription , canYinTableEntity.Description);
           
            sqlBuilder.SetValue(CanYinTableEntity.FieldEnabled , canYinTableEntity.Enabled);
           
            sqlBuilder.SetValue(CanYinTableEntity.FieldDeletionStateCode, canYinTableEntity.DeletionStateCode);
           
            sqlBuilder.SetValue(CanYinTableEntity.FieldSortCode , canYinTableEntity.SortCode);
            
            sqlBuilder.SetValue(CanYinTableEntity.FieldBatchBZ, canYinTableEntity.BatchBZ);

            sqlBuilder.SetValue(CanYinTableEntity.FieldPeoplecount, canYinTableEntity.Peoplecount);

            sqlBuilder.SetValue(CanYinTableEntity.FieldMainID, canYinTableEntity.MainID);

           
        }

        #region public Int32 Delete(Int32 id)
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns></returns>
        public Int32 Delete(Int32 id)
        {
            // Deletes by the Id column through the base Delete that takes a column and value pair.
            return Delete(new KeyValuePair<String, Object>(CanYinTableEntity.FieldId, id));
        }
        #endregion  public Int32 Delete(Int32 id) 删除
        #endregion private void SetEntity(SQLBuilder sqlBuilder, CanYinTableEntity canYinTableEntity)

        #region 获取变更的日志
        /// <summary>
        /// 获取变更的日志
        /// </summary>
        public String GetUpdateLog(CanYinTableEntity newEntity)
        {
            StringBuilder updateLog = new StringBuilder();
            // Reloads the stored row by the new entity's Id to serve as the old side of the
            // comparison.
            CanYinTableEntity old = this.GetEntity(newEntity.Id.ToString());
            // old is always created as exactly this entity type, so passing an instance of a
            // subclass yields an empty log.
            if (old.GetType() == newEntity.GetType())
            {
                if (!old.Equals(newEntity))
                {
                    // Each public property of the entity type is passed to BuildUpdateLog with its
                    // name, its display name from GetPropertyName and both values; whether
                    // unchanged values produce text is decided by BuildUpdateLog.
                    PropertyInfo[] properties = typeof(CanYinTableEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        Object oldValue = properties[i].GetValue(old, null);
                        Object newValue = properties[i].GetValue(newEntity, null);
                        updateLog.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                    }
                }
            }
            return updateLog.ToString();
        }
        /// <summary>
        /// 获取变更的日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">新值参数</param>
        /// <returns>变更日志</returns>
        public String GetUpdateLog(String id, KeyValuePair<String, Object> parameter)
        {
            CanYinTableEntity entity = new CanYinTableEntity();
            // The old value is read by the base GetProperty from the id and the key without
            // loading the whole entity; the fresh entity only supplies the display name.
            Object oldValue = this.GetProperty(id, parameter.Key);
            Object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取变更的日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">新值参数集合</param>
        /// <returns>变更日志</returns>
        public String GetUpdateLog(String id, List<KeyValuePair<String, Object>> parameters)
        {
            // Loads the stored row once and reads every old value from it.
            CanYinTableEntity old = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<String, Object> parameter in parameters)
            {
                // Each key must match a public property name of the entity exactly, because
                // GetProperty returns null for an unknown name and the GetValue call on it then
                // throws.
                Object oldValue = old.GetType().GetProperty(parameter.Key).GetValue(old, null);
                Object newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, old.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
         
    }
}
