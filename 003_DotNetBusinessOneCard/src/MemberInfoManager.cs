/*
 * Reads and writes rows of the m3main table, or of a table named in a constructor, by turning
 * MemberInfoEntity objects into SQLBuilder insert and update statements on top of BaseManager. Add
 * and Update lead into AddEntity and UpdateEntity, which both call SetEntity for the shared
 * business columns and then stamp audit columns from UserInfo and the database clock. The Identity
 * and ReturnId flags kept on the manager decide how AddEntity gets a new Id, and they stay set for
 * later calls on the same instance. Reads go through GetDataTable filtered by Id or Code. The
 * GetUpdateLog overloads compare stored values with new ones and join the BuildUpdateLog output
 * into one change text.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// MemberInfo业务类
    /// </summary>
    public class MemberInfoManager : BaseManager, IBaseManager
    {
        // 构造函数
        public MemberInfoManager()
        {
            // Defaults the table to the entity's own table name and the key column to Id, and
            // every constructor that chains here inherits both.
            CurrentTableName = MemberInfoEntity.TableName;
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// Unlike the other constructors, this one does not run the parameterless constructor, so
        /// PrimaryKey is not set to Id here.
        /// </summary>
        public MemberInfoManager(string tableName)
        {
            CurrentTableName = tableName;
        }

        public MemberInfoManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }

        public MemberInfoManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

        public MemberInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// Chains through the parameterless constructor first, so the Id key is kept and only the
        /// table name is replaced afterwards.
        /// </summary>
        public MemberInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }

        public MemberInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }


        /// <summary>
        /// 增加对象实体
        /// </summary>
        /// <param name="memberInfoEntity">对象实体</param>
        public string Add(MemberInfoEntity memberInfoEntity)
        {
            return this.AddEntity(memberInfoEntity);
        }

        /// <summary>
        /// Stores the two flags on the manager itself before inserting, so they also govern any
        /// later AddEntity call on this instance.
        /// </summary>
        public string Add(MemberInfoEntity memberInfoEntity, bool identity, bool returnId)
        {
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(memberInfoEntity);
        }

        /// <summary>
        /// 更新对象实体
        /// </summary>
        /// <param name="memberInfoEntity">对象实体</param>
        public int Update(MemberInfoEntity memberInfoEntity)
        {
            return this.UpdateEntity(memberInfoEntity);
        }

        #region public MemberInfoEntity GetEntity(string id)
        /// <summary>
        /// 获取对象实体
        /// </summary>
        public MemberInfoEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text, so the id must be the decimal form of
            // the key.
            return this.GetEntity(int.Parse(id));
        }
        #endregion

        #region public MemberInfoEntity GetEntity(int id)
        /// <summary>
        /// 获取对象实体
        /// </summary>
        public MemberInfoEntity GetEntity(int id)
        {
            // Filters on the Id column only and hands the resulting table to the entity
            // constructor, which fills the entity from it.
            MemberInfoEntity memberInfoEntity = new MemberInfoEntity(this.GetDataTable(new KeyValuePair<string, object>(MemberInfoEntity.FieldId, id)));
            return memberInfoEntity;
        }
        #endregion

        #region public MemberInfoEntity GetEntityByCode(string code)
        /// <summary>
        /// 获取对象实体
        /// </summary>
        public MemberInfoEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but keyed on the Code column.
            MemberInfoEntity memberInfoEntity = new MemberInfoEntity(this.GetDataTable(new KeyValuePair<string, object>(MemberInfoEntity.FieldCode, code)));
            return memberInfoEntity;
        }
        #endregion

        #region 写入更新数据
        #region public string AddEntity(MemberInfoEntity memberInfoEntity)
        /// <summary>
        /// 增加对象实体
        /// </summary>
        /// <param name="memberInfoEntity">对象实体</param>
        public string AddEntity(MemberInfoEntity memberInfoEntity)
        {
            string result = string.Empty;
            // A missing or zero sort code is replaced from the shared sequence, and the assignment
            // changes the caller's entity as well.
            if (memberInfoEntity.SortCode == null || memberInfoEntity.SortCode == 0)
            {
                memberInfoEntity.SortCode = BaseClass.GetSequence(CurrentTableName);    // 公用表排序码
            }
            // The builder gets the same Identity and ReturnId flags that pick the Id branch below.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, MemberInfoEntity.FieldId);
            // With Identity off, the caller must already have filled Id, because it is written
            // exactly as given.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(MemberInfoEntity.FieldId, memberInfoEntity.Id);
            }
            else
            {
                // Identity on and ReturnId off on Oracle or SQL Server lets the database fill Id
                // from a sequence named after the table, for a table called Card SEQ_CARD.NEXTVAL
                // on Oracle or NEXT VALUE FOR SEQ_CARD on SQL Server, and result stays empty.
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // Oracle或MsSql2012返回自增量
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(MemberInfoEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(MemberInfoEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // SqlServer 2005返回非自增量
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // With no Id supplied, a key is drawn from BaseSequenceManager, parsed to
                        // int, stored on the entity and kept in result as the return value; a
                        // supplied Id is written unchanged and result stays empty.
                        if(memberInfoEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                        {
                            BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                            result = baseSequenceManager.GetSequence(CurrentTableName);
                        }
                        memberInfoEntity.Id = int.Parse(result);
                    }
                        sqlBuilder.SetValue(MemberInfoEntity.FieldId, memberInfoEntity.Id);
                }
            }
            }
            // Business columns go in before the audit columns, and the same SetEntity call builds
            // the update statement.
            SetEntity(sqlBuilder, memberInfoEntity);
            // Without a UserInfo, the creator and modifier columns are not set at all.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(MemberInfoEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(MemberInfoEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // Creation and modification times come from the database clock through SetDBNow, not
            // from the entity.
            sqlBuilder.SetDBNow(MemberInfoEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(MemberInfoEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(MemberInfoEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MemberInfoEntity.FieldModifiedOn);
            // For MySql and Access with Identity, the key is taken from EndInsert's return value;
            // in every other case that value is dropped and result holds what the Id branch
            // stored, possibly an empty string.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.MySql || this.DbHelper.CurrentDbType == CurrentDbType.Access))  // MySql,Access
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }
        #endregion

        #region public int UpdateEntity(MemberInfoEntity memberInfoEntity)
        /// <summary>
        /// 更新字段实体
        /// </summary>
        /// <param name="memberInfoEntity">对象实体</param>
        public int UpdateEntity(MemberInfoEntity memberInfoEntity)
        {
            // Rewrites every column that SetEntity lists from the entity's current values and
            // leaves the creation columns untouched.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, memberInfoEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(MemberInfoEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(MemberInfoEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MemberInfoEntity.FieldModifiedOn);
            // Matches on Id alone, and the method returns EndUpdate's int result.
            sqlBuilder.SetWhere(MemberInfoEntity.FieldId, memberInfoEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, MemberInfoEntity memberInfoEntity)
        /// <summary>
        /// 写入更新数据
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="memberInfoEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, MemberInfoEntity memberInfoEntity)
        {
            // Column list shared by insert and update, so a column added here is written by both.
            sqlBuilder.SetValue(MemberInfoEntity.FieldCode, memberInfoEntity.Code);
            sqlBuilder.SetValue(MemberInfoEntity.FieldName, memberInfoEntity.Name);
            sqlBuilder.SetValue(MemberInfoEntity.FieldGender, memberInfoEntity.Gender);
            sqlBuilder.SetValue(MemberInfoEntity.FieldIdentificationCode, memberInfoEntity.IdentificationCode);
            sqlBuilder.SetValue(MemberInfoEntity.FieldEmail, memberInfoEntity.Email);
            sqlBuilder.SetValue(MemberInfoEntity.FieldMobile, memberInfoEntity.Mobile);
            sqlBuilder.SetValue(MemberInfoEntity.FieldTelephone, memberInfoEntity.Telephone);
            sqlBuilder.SetValue(MemberInfoEntity.FieldOICQ, memberInfoEntity.OICQ);
            sqlBuilder.SetValue(MemberInfoEntity.FieldBirthday, memberInfoEntity.Birthday);
            sqlBuilder.SetValue(MemberInfoEntity.FieldCarCode, memberInfoEntity.CarCode);
            sqlBuilder.SetValue(MemberInfoEntity.FieldEnabled, memberInfoEntity.Enabled);
            sqlBuilder.SetValue(MemberInfoEntity.FieldDeletionStateCode, memberInfoEntity.DeletionStateCode);
            sqlBuilder.SetValue(MemberInfoEntity.FieldSortCode, memberInfoEntity.SortCode);
            sqlBuilder.SetValue(MemberInfoEntity.FieldDescription, memberInfoEntity.Description);
        }
        #endregion
        #endregion


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public int Delete(int id)
        {
            // Wraps the id in a one-pair array so the base Delete filters on the Id column.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(MemberInfoEntity.FieldId, id) });
        }

        /// <summary>
        /// 更新时写日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(MemberInfoEntity newEntity)
        {
            // Loads the stored row by the new entity's Id, which is turned into text and parsed
            // back, so Id must be set.
            MemberInfoEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strLog = new StringBuilder();
            // Gives an empty string when the two objects have different runtime types or Equals
            // reports them equal.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                Type objectType = typeof(MemberInfoEntity);
                // Every public property of the entity type is visited in reflection order, and
                // BuildUpdateLog gets its name, its display name from GetPropertyName, and the old
                // and new values.
                System.Reflection.PropertyInfo[] propertyInfoArray = objectType.GetProperties();
                for (int i = 0; i < propertyInfoArray.Length; i++)
                {
                    object oldObject = propertyInfoArray[i].GetValue(oldEntity, null);
                    object newObject = propertyInfoArray[i].GetValue(newEntity, null);
                    strLog.Append(this.BuildUpdateLog(propertyInfoArray[i].Name, newEntity.GetPropertyName(propertyInfoArray[i].Name), oldObject, newObject));
                }
            }
            return strLog.ToString();
        }

        /// <summary>
        /// 字段更新时写日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            MemberInfoEntity memberInfoEntity = new MemberInfoEntity();
            // Reads only the one stored column through GetProperty instead of loading the whole
            // entity; the empty entity exists just to look up the display name.
            object oldObject = this.GetProperty(id, parameter.Key);
            object newObject = parameter.Value;
            // parameter.Key serves as both the column name and the property name, so the two must
            // match.
            return this.BuildUpdateLog(parameter.Key, memberInfoEntity.GetPropertyName(parameter.Key), oldObject, newObject);
        }

        /// <summary>
        /// 字段更新时写日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored entity once and reads each changed property from it by reflection;
            // an empty list gives an empty string.
            MemberInfoEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Type.GetProperty returns null for a key that is not a public property name with
                // exact casing, and the following GetValue call then throws a
                // NullReferenceException.
                object oldObject = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObject, newValue));
            }
            return updateLog.ToString();
        }
    }
}
