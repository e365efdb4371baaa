/*
 * Stores and loads m3main rows, or rows of a table named in a constructor, by mapping m3mainEntity
 * objects onto SQLBuilder insert and update statements over BaseManager. Add and Update call
 * AddEntity and UpdateEntity, which share SetEntity for the business columns and then add audit
 * columns from UserInfo and the database clock. AddEntity picks its Id strategy from the Identity
 * and ReturnId flags held on the manager, which persist across calls on one instance. Lookups
 * filter GetDataTable by Id or Code. The GetUpdateLog overloads read stored values and pass old
 * and new pairs to BuildUpdateLog to build a change text.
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
    /// m3main业务类
    /// </summary>
    public class m3mainManager : BaseManager, IBaseManager
    {
        // 构造函数
        public m3mainManager()
        {
            // Sets the table from m3mainEntity.TableName and the key column to Id for every
            // constructor that chains here.
            CurrentTableName = m3mainEntity.TableName;
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// This constructor skips the parameterless one, so only the table name is set and
        /// PrimaryKey keeps whatever BaseManager gives it.
        /// </summary>
        public m3mainManager(string tableName)
        {
            CurrentTableName = tableName;
        }

        public m3mainManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }

        public m3mainManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

        public m3mainManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// The table name is replaced after the chained constructors have already set the Id key.
        /// </summary>
        public m3mainManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }

        public m3mainManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }


        /// <summary>
        /// 增加对象实体
        /// </summary>
        /// <param name="m3mainEntity">对象实体</param>
        public string Add(m3mainEntity m3mainEntity)
        {
            return this.AddEntity(m3mainEntity);
        }

        /// <summary>
        /// The flags are written to the manager and not reset, so later inserts on this instance
        /// use them too.
        /// </summary>
        public string Add(m3mainEntity m3mainEntity, bool identity, bool returnId)
        {
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(m3mainEntity);
        }

        /// <summary>
        /// 更新对象实体
        /// </summary>
        /// <param name="m3mainEntity">对象实体</param>
        public int Update(m3mainEntity m3mainEntity)
        {
            return this.UpdateEntity(m3mainEntity);
        }

        #region public m3mainEntity GetEntity(string id)
        /// <summary>
        /// 获取对象实体
        /// </summary>
        public m3mainEntity GetEntity(string id)
        {
            // int.Parse rejects null or non-numeric text by throwing, before any query runs.
            return this.GetEntity(int.Parse(id));
        }
        #endregion

        #region public m3mainEntity GetEntity(int id)
        /// <summary>
        /// 获取对象实体
        /// </summary>
        public m3mainEntity GetEntity(int id)
        {
            // Queries by the Id column and builds the entity from the returned table.
            m3mainEntity m3mainEntity = new m3mainEntity(this.GetDataTable(new KeyValuePair<string, object>(m3mainEntity.FieldId, id)));
            return m3mainEntity;
        }
        #endregion

        #region public m3mainEntity GetEntityByCode(string code)
        /// <summary>
        /// 获取对象实体
        /// </summary>
        public m3mainEntity GetEntityByCode(string code)
        {
            // Same as GetEntity, but the filter is the Code column.
            m3mainEntity m3mainEntity = new m3mainEntity(this.GetDataTable(new KeyValuePair<string, object>(m3mainEntity.FieldCode, code)));
            return m3mainEntity;
        }
        #endregion

        #region 写入更新数据
        #region public string AddEntity(m3mainEntity m3mainEntity)
        /// <summary>
        /// 增加对象实体
        /// </summary>
        /// <param name="m3mainEntity">对象实体</param>
        public string AddEntity(m3mainEntity m3mainEntity)
        {
            string result = string.Empty;
            // A null or zero SortCode is taken from the shared sequence, and this writes back into
            // the caller's entity.
            if (m3mainEntity.SortCode == null || m3mainEntity.SortCode == 0)
            {
                m3mainEntity.SortCode = BaseClass.GetSequence(CurrentTableName);    // 公用表排序码
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, m3mainEntity.FieldId);
            // Without Identity, the entity's Id goes into the insert as it stands.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(m3mainEntity.FieldId, m3mainEntity.Id);
            }
            else
            {
                // Oracle or SQL Server with ReturnId off uses a database sequence called SEQ_ plus
                // the upper-cased table name, for table abc SEQ_ABC.NEXTVAL or NEXT VALUE FOR
                // SEQ_ABC, and the method then returns an empty string.
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // Oracle或MsSql2012返回自增量
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(m3mainEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(m3mainEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // SqlServer 2005返回非自增量
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // A null Id is filled from BaseSequenceManager, parsed to int and also
                        // returned through result; if the caller already set Id, that value is
                        // used and result stays empty.
                        if(m3mainEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                        {
                            BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                            result = baseSequenceManager.GetSequence(CurrentTableName);
                        }
                        m3mainEntity.Id = int.Parse(result);
                    }
                        sqlBuilder.SetValue(m3mainEntity.FieldId, m3mainEntity.Id);
                }
            }
            }
            // Shared column setter, followed by the audit stamps.
            SetEntity(sqlBuilder, m3mainEntity);
            // The user id and real name are written only when UserInfo is present.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(m3mainEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(m3mainEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // SetDBNow puts the database's current time into the creation and modification
            // columns.
            sqlBuilder.SetDBNow(m3mainEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(m3mainEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(m3mainEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(m3mainEntity.FieldModifiedOn);
            // Only MySql and Access with Identity take the new key from EndInsert; elsewhere
            // result keeps what the Id branch set.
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

        #region public int UpdateEntity(m3mainEntity m3mainEntity)
        /// <summary>
        /// 更新字段实体
        /// </summary>
        /// <param name="m3mainEntity">对象实体</param>
        public int UpdateEntity(m3mainEntity m3mainEntity)
        {
            // Writes all SetEntity columns plus modifier fields, keyed by Id; creation columns
            // keep their inserted values.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, m3mainEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(m3mainEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(m3mainEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(m3mainEntity.FieldModifiedOn);
            // The Id filter is the only WHERE condition, and the int from EndUpdate is returned.
            sqlBuilder.SetWhere(m3mainEntity.FieldId, m3mainEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, m3mainEntity m3mainEntity)
        /// <summary>
        /// 写入更新数据
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="m3mainEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, m3mainEntity m3mainEntity)
        {
            // Includes M_inuser, Userid and M_dt alongside the common columns, and both insert and
            // update use this list.
            sqlBuilder.SetValue(m3mainEntity.FieldCode, m3mainEntity.Code);
            sqlBuilder.SetValue(m3mainEntity.FieldName, m3mainEntity.Name);
            sqlBuilder.SetValue(m3mainEntity.FieldM_inuser, m3mainEntity.M_inuser);
            sqlBuilder.SetValue(m3mainEntity.FieldUserid, m3mainEntity.Userid);
            sqlBuilder.SetValue(m3mainEntity.FieldM_dt, m3mainEntity.M_dt);
            sqlBuilder.SetValue(m3mainEntity.FieldSortCode, m3mainEntity.SortCode);
            sqlBuilder.SetValue(m3mainEntity.FieldDeletionStateCode, m3mainEntity.DeletionStateCode);
            sqlBuilder.SetValue(m3mainEntity.FieldEnabled, m3mainEntity.Enabled);
            sqlBuilder.SetValue(m3mainEntity.FieldDescription, m3mainEntity.Description);
        }
        #endregion
        #endregion


        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public int Delete(int id)
        {
            // Passes a single Id pair to the base Delete.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(m3mainEntity.FieldId, id) });
        }

        /// <summary>
        /// 更新时写日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(m3mainEntity newEntity)
        {
            // The stored row is found by converting newEntity.Id to text and parsing it again, so
            // Id has to be set.
            m3mainEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strLog = new StringBuilder();
            // Different runtime types or equality per Equals yields an empty log.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                Type objectType = typeof(m3mainEntity);
                // Reflection visits each public property, and BuildUpdateLog receives its name,
                // display name, old value and new value.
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
            m3mainEntity m3mainEntity = new m3mainEntity();
            // Fetches just the named column's stored value for the id; the blank entity is used
            // only for GetPropertyName.
            object oldObject = this.GetProperty(id, parameter.Key);
            object newObject = parameter.Value;
            // The key doubles as column name and property name for the display lookup.
            return this.BuildUpdateLog(parameter.Key, m3mainEntity.GetPropertyName(parameter.Key), oldObject, newObject);
        }

        /// <summary>
        /// 字段更新时写日志
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One load of the stored entity serves every pair in the list; an empty list returns
            // an empty string.
            m3mainEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // A key that does not exactly match a public property name makes GetProperty
                // return null, and the GetValue call then throws.
                object oldObject = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldObject, newValue));
            }
            return updateLog.ToString();
        }
    }
}
