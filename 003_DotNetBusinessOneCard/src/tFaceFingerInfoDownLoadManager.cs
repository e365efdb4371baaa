/*
 * Stores and reads rows of the table named by tFaceFingerInfoDownLoadEntity.TableName, or a table
 * the caller names, through the inherited BaseManager data layer. Inserts and updates both build
 * their SQL with SQLBuilder. They share the business column list in SetEntity and then add audit
 * columns taken from UserInfo, plus database-time stamps. The manager's Identity and ReturnId
 * fields decide how AddEntity fills the Id column and what it returns. Those fields stay set after
 * the three-argument Add, so they also govern later inserts on the same instance. The GetUpdateLog
 * overloads read stored values and hand old/new pairs to BuildUpdateLog to build a change
 * description.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    public class tFaceFingerInfoDownLoadManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Start of the constructor chain for every overload except the table-name one: the table
        /// name and Identity come from the entity's static members, and the key column is fixed to
        /// "Id".
        /// </summary>
        public tFaceFingerInfoDownLoadManager()
        {
            this.CurrentTableName = tFaceFingerInfoDownLoadEntity.TableName;
            this.PrimaryKey = "Id";
            //使用标识列自增ID
            this.Identity = tFaceFingerInfoDownLoadEntity.keyIsIdentity;
        }
        /// <summary>
        /// Same defaults as the parameterless constructor but with a caller-given table; DbHelper
        /// and UserInfo are not assigned here.
        /// </summary>
        public tFaceFingerInfoDownLoadManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            //使用标识列自增ID
            this.Identity = tFaceFingerInfoDownLoadEntity.keyIsIdentity;
        }
        public tFaceFingerInfoDownLoadManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }
        public tFaceFingerInfoDownLoadManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }
        public tFaceFingerInfoDownLoadManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }
        /// <summary>
        /// this() runs first and sets the default table name, then this body overwrites it, so the
        /// caller's tableName wins.
        /// </summary>
        public tFaceFingerInfoDownLoadManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }
        /// <summary>
        /// Stores the given option table in the inherited dtOptionInfo field after the usual helper
        /// and user setup.
        /// </summary>
        public tFaceFingerInfoDownLoadManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        /// <summary>
        /// 新增。
        /// </summary>
        /// <param name="tFaceFingerInfoDownLoadEntity">实例。</param>
        /// <returns>新增的自增ID。</returns>
        public string Add(tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity)
        {
            return this.AddEntity(tFaceFingerInfoDownLoadEntity);
        }
        /// <summary>
        /// 新增。
        /// </summary>
        /// <param name="tFaceFingerInfoDownLoadEntity">实例。</param>
        /// <param name="identity">自增。</param>
        /// <param name="returnId">是否返回主键。</param>
        /// <returns>返回新增记录的Id主键。</returns>
        public string Add(tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity, bool identity, bool returnId)
        {
            //使用表的标识列作为主键
            this.Identity = identity;
            //返回主键
            this.ReturnId = returnId;
            // Identity and ReturnId are manager fields, so the values passed here stay in force
            // for any later AddEntity call on this instance, not just this one.
            return this.AddEntity(tFaceFingerInfoDownLoadEntity);
        }
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="tFaceFingerInfoDownLoadEntity">实体类</param>
        /// <returns>影响行数。</returns>
        public int Update(tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity)
        {
            return this.UpdateEntity(tFaceFingerInfoDownLoadEntity);
        }
        /// <summary>
        /// 获取一个实体类
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>实例。</returns>
        public tFaceFingerInfoDownLoadEntity GetEntity(string id)
        {
            // int.Parse makes a non-numeric id throw FormatException and a null id throw
            // ArgumentNullException before any query is sent.
            return this.GetEntity(int.Parse(id));
        }
        /// <summary>
        /// 获取一个实体类
        /// </summary>
        /// <param name="id">Id</param>
        /// <returns>实例。</returns>
        public tFaceFingerInfoDownLoadEntity GetEntity(int id)
        {
            // Filters on the Id column and hands the whole result table to the entity constructor,
            // which decides what an empty result yields.
            DataTable dtInfo = GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.tFaceFingerInfoDownLoadEntity.FieldId, id));
            tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity = new tFaceFingerInfoDownLoadEntity(dtInfo);
            return tFaceFingerInfoDownLoadEntity;
        }
        /// <summary>
        /// 获取一个实体类
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实例。</returns>
        public tFaceFingerInfoDownLoadEntity GetEntityByCode(string code)
        {
            // Code is a plain column filter, not the key, so the result may hold no row or
            // several; the entity constructor takes what it needs from whatever comes back.
            DataTable dtInfo = GetDataTable(new KeyValuePair<string, object>(DotNet.Business.OneCard.tFaceFingerInfoDownLoadEntity.FieldCode, code));
            tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity = new tFaceFingerInfoDownLoadEntity(dtInfo);
            return tFaceFingerInfoDownLoadEntity;
        }
        /// <summary>
        /// 新增。
        /// </summary>
        /// <param name="tFaceFingerInfoDownLoadEntity">新增记录的实体类。</param>
        /// <returns>返回新增记录的Id主键。</returns>
        public string AddEntity(tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity)
        {
            // Remains empty unless a sequence value is fetched below or Access/SQLite returns one
            // from EndInsert, so every other path returns an empty string to the caller.
            string strId = string.Empty;
            // Null and 0 both count as unset: an entity with SortCode 0 gets the table's next
            // sequence value, while SortCode 5 is kept as given.
            if (tFaceFingerInfoDownLoadEntity.SortCode == null || tFaceFingerInfoDownLoadEntity.SortCode == 0)
            {
                //自动获取Sequence值
                tFaceFingerInfoDownLoadEntity.SortCode = GetSequence(CurrentTableName);
            }
            // Identity and ReturnId are read from the manager here, so any change through the
            // three-argument Add must happen before this call.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            //必须指定自增列的列名，否则ORACLE不能正确返回记录的Id主键。
            sqlBuilder.BeginInsert(CurrentTableName, tFaceFingerInfoDownLoadEntity.FieldId);
            //自增使用数据库，非自增使用应用程序。
            if (!Identity)
            {
                // The entity's Id is written as given; nothing here checks it for null or for a
                // duplicate.
                sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldId, tFaceFingerInfoDownLoadEntity.Id);
            }
            else
            {
                //是否需要挑选Identity状态。
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // Identity on without a returned Id: the key becomes a database sequence
                    // expression built from SEQ_ and the upper-cased table name. For example,
                    // table abc gives "SEQ_ABC.NEXTVAL " on Oracle and "NEXT VALUE FOR SEQ_ABC" on
                    // SQL Server. The new key is therefore never known here, and strId stays
                    // empty.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tFaceFingerInfoDownLoadEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tFaceFingerInfoDownLoadEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached when Identity is on and either ReturnId is set or the database is
                    // neither Oracle nor SQL Server. Only the Oracle/SQL Server case fills the key
                    // here; on other databases the Id column is left out of the insert.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        //自增使用数据库，非自增使用应用程序。
                        if (tFaceFingerInfoDownLoadEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(strId))
                            {
                                //需要返回Identity:直接获取序列值
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, this.Identity);
                                // The sequence value is fetched before the insert, so the new key
                                // is known in advance and can be returned without reading it back.
                                strId = sequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // Assumes the sequence manager returns a numeric string; the parsed
                            // value is also written onto the entity, so the caller's object
                            // carries the new Id.
                            tFaceFingerInfoDownLoadEntity.Id = int.Parse(strId);
                        }
                        // If the caller already set an Id, it is used unchanged; strId then stays
                        // empty and the method returns an empty string.
                        sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldId, tFaceFingerInfoDownLoadEntity.Id);
                    }
                }
            }
            // SetEntity covers neither Id nor the audit columns, so those are set only in this
            // method.
            SetEntity(sqlBuilder, tFaceFingerInfoDownLoadEntity);
            // Without a UserInfo, the creator and modifier id/name columns are omitted, but
            // CreateOn and ModifiedOn still receive the database time.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tFaceFingerInfoDownLoadEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tFaceFingerInfoDownLoadEntity.FieldModifiedOn);
            // Only for Access and SQLite with Identity on is EndInsert's return value used as the
            // new Id; on other databases it is discarded.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.SQLite))
            {
                strId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return strId;
        }
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="tFaceFingerInfoDownLoadEntity">实体类</param>
        /// <returns>影响行数。</returns>
        public int UpdateEntity(tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity)
        {
            // Unlike the insert builder, this one is created without the Identity/ReturnId flags.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Uses the same column list as the insert, so SortCode is written as the entity holds
            // it; unlike AddEntity, a null or zero here is not replaced by a sequence value. The
            // create columns are not touched, so the original creator and creation time are kept.
            SetEntity(sqlBuilder, tFaceFingerInfoDownLoadEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tFaceFingerInfoDownLoadEntity.FieldModifiedOn);
            // Only the row whose Id equals the entity's Id is targeted.
            sqlBuilder.SetWhere(tFaceFingerInfoDownLoadEntity.FieldId, tFaceFingerInfoDownLoadEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        /// <summary>
        /// 设置相应的值。
        /// </summary>
        /// <param name="sqlBuilder">建造者。</param>
        /// <param name="tFaceFingerInfoDownLoadEntity">实体类。</param>
        private void SetEntity(SQLBuilder sqlBuilder, tFaceFingerInfoDownLoadEntity tFaceFingerInfoDownLoadEntity)
        {
            // One list serves both insert and update, so a column added to the table is persisted
            // by either only once it is added here; Id and the audit columns are set by the
            // callers.
            sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldName, tFaceFingerInfoDownLoadEntity.Name);
            sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldCode, tFaceFingerInfoDownLoadEntity.Code);
            sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldT_FaceFingerInfoID, tFaceFingerInfoDownLoadEntity.T_FaceFingerInfoID);
            sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldEquipID, tFaceFingerInfoDownLoadEntity.EquipID);
            sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldIDNumber, tFaceFingerInfoDownLoadEntity.IDNumber);
            sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldTaxcode, tFaceFingerInfoDownLoadEntity.Taxcode);
            sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldUpdateTime, tFaceFingerInfoDownLoadEntity.UpdateTime);
            sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldEnabled, tFaceFingerInfoDownLoadEntity.Enabled);
            sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldDeletionStateCode, tFaceFingerInfoDownLoadEntity.DeletionStateCode);
            sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldSortCode, tFaceFingerInfoDownLoadEntity.SortCode);
            sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldDescription, tFaceFingerInfoDownLoadEntity.Description);
            sqlBuilder.SetValue(tFaceFingerInfoDownLoadEntity.FieldVersion, tFaceFingerInfoDownLoadEntity.Version);
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        /// <param name="id">实例Id。</param>
        /// <returns>影响行数。</returns>
        public int Delete(int id)
        {
            // Wraps the id as an Id-column condition for the inherited Delete overload.
            return this.Delete(new KeyValuePair<string, object>(tFaceFingerInfoDownLoadEntity.FieldId, id));
        }
        /// <summary>
        /// 获取修改记录说明
        /// </summary>
        /// <param name="newEntity">需要更新的实体</param>
        /// <returns>修改记录说明</returns>
        public string GetUpdateLog(tFaceFingerInfoDownLoadEntity newEntity)
        {
            // Reloads the stored row through the string overload; a null Id becomes an empty
            // string through ToString, which int.Parse rejects with a FormatException.
            tFaceFingerInfoDownLoadEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder builder = new StringBuilder();
            // The types differ only when newEntity is a subclass instance, in which case nothing
            // is compared and an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                //日志：对象的所有属性比较修改字段修改的：只处理简单类型
                if (!oldEntity.Equals(newEntity))
                {
                    // 在对象新旧不一致情况下拼接字符串
                    System.Reflection.PropertyInfo[] properties = typeof(tFaceFingerInfoDownLoadEntity).GetProperties();
                    // Every public property of the entity type is passed to BuildUpdateLog,
                    // changed or not, in the order reflection lists them.
                    for (int i = 0; i < properties.Length; i++)
                    {
                        //旧对象的值
                        object oldobject = properties[i].GetValue(oldEntity, null);
                        //新对象的值
                        object newobject = properties[i].GetValue(newEntity, null);
                        builder.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldobject, newobject));
                    }
                }
            }
            return builder.ToString();
        }
        /// <summary>
        /// 获取修改记录说明
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameter">修改记录的字段</param>
        /// <returns>修改记录说明</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This entity is created only to look up the property name through GetPropertyName; no
            // row is loaded into it.
            tFaceFingerInfoDownLoadEntity newEntity = new tFaceFingerInfoDownLoadEntity();
            // Only the one stored field is fetched through GetProperty, instead of loading the
            // whole entity.
            object oldobject = this.GetProperty(id, parameter.Key);
            object newobject = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldobject, newobject);
        }
        /// <summary>
        /// 获取修改记录说明
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">修改记录的字段列表</param>
        /// <returns>修改记录说明</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored row once and reads every old value from it; an empty list returns
            // an empty string.
            tFaceFingerInfoDownLoadEntity oldEntity = this.GetEntity(id);
            StringBuilder builder = new StringBuilder();
            foreach (KeyValuePair<string,object> update in parameters)
            {
                // Each key must be an exact public property name of the entity, because
                // Type.GetProperty returns null for an unknown name and the GetValue call on that
                // null then throws.
                object oldobject = oldEntity.GetType().GetProperty(update.Key).GetValue(oldEntity, null);
                object newobject = update.Value;
                builder.Append(this.BuildUpdateLog(update.Key, oldEntity.GetPropertyName(update.Key), oldobject, newobject));
            }
            return builder.ToString();
        }
    }
}
