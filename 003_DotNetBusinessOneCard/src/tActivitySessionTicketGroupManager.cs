/*
 * Reads and writes one table of session ticket-group configuration records through the inherited
 * BaseManager members, turning a tActivitySessionTicketGroupEntity into parameterised insert and
 * update statements built with SQLBuilder. The constructors fix the table name, the key column
 * "Id" and the identity flag, and may bind a DbHelper, a user and an option table. AddEntity and
 * UpdateEntity both call SetEntity, so the two statements write the same business columns, and
 * each adds the Id and audit columns itself. The Identity and ReturnId flags are instance state
 * that the three-argument Add overwrites for all later calls on the same manager.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Data;
using DotNet.Utilities;


namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 场次票组配置管理
    /// </summary>
    public class tActivitySessionTicketGroupManager : BaseManager, IBaseManager
    {
        /// <summary>
        ///  构造函数
        /// </summary>
        public tActivitySessionTicketGroupManager()
        {
            // Defaults come from the entity type, so every constructor that chains to this one
            // starts from this table, key and identity setting before changing anything.
            CurrentTableName = tActivitySessionTicketGroupEntity.TableName;
            PrimaryKey = "Id";
            Identity = tActivitySessionTicketGroupEntity.keyIsIdentity;
        }

         /// <summary>
        ///  构造函数
        /// </summary>
         public tActivitySessionTicketGroupManager(string tableName)
        {
            // Sets only the table name, key and identity flag; no DbHelper or user is bound by
            // this overload.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tActivitySessionTicketGroupEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">DbHelper</param>
        public tActivitySessionTicketGroupManager(IDbHelper dbHelper) : this()
        {
            // Chained after this(), so table name, key and identity already hold the entity
            // defaults when the helper is stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        public tActivitySessionTicketGroupManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary></summary>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="userInfo">userInfo</param>
        public tActivitySessionTicketGroupManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            // UserInfo decides whether AddEntity and UpdateEntity fill the user id and name audit
            // columns; when it is null those columns are not set.
            this.UserInfo = userInfo;
        }

        /// <summary></summary>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="userInfo">userInfo</param>
        /// <param name="tableName">TableName</param>
        public tActivitySessionTicketGroupManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Runs last in the chain, so the given name replaces the entity default, and AddEntity
            // also builds its sequence names from it.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo">userInfo</param>
        /// <param name="dtOptionInfo">OptionInfo</param>
        public tActivitySessionTicketGroupManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tActivitySessionTicketGroupEntity"></param>
        /// <returns></returns>
        public string Add(tActivitySessionTicketGroupEntity tActivitySessionTicketGroupEntity)
        {
            return AddEntity(tActivitySessionTicketGroupEntity);
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tActivitySessionTicketGroupEntity"></param>
        /// <param name="identity">是否是标识列</param>
        /// <param name="returnId">是否获取返回的ID值</param>
        /// <returns></returns>
        public string Add(tActivitySessionTicketGroupEntity tActivitySessionTicketGroupEntity, bool identity, bool returnId)
        {
            // These flags stay on the instance, so a later plain Add on the same manager inherits
            // them.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tActivitySessionTicketGroupEntity);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tActivitySessionTicketGroupEntity"></param>
        /// <returns></returns>
        public int Update(tActivitySessionTicketGroupEntity tActivitySessionTicketGroupEntity)
        {
            return UpdateEntity(tActivitySessionTicketGroupEntity);
        }

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tActivitySessionTicketGroupEntity GetEntity(string id)
        {
            // int.Parse throws FormatException for text such as "abc" or an empty string, and
            // ArgumentNullException for null.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tActivitySessionTicketGroupEntity GetEntity(int id)
        {
            // The entity is built from whatever table GetDataTable returns for the Id match, and
            // the entity constructor decides what an empty result yields.
            tActivitySessionTicketGroupEntity tActivitySessionTicketGroupEntity = new tActivitySessionTicketGroupEntity(GetDataTable(new KeyValuePair<string, object>(tActivitySessionTicketGroupEntity.FieldId, id)));
            return tActivitySessionTicketGroupEntity;
        }

        /// <summary>
        /// 通过编号获取实例
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public tActivitySessionTicketGroupEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity but matched on the Code column; nothing here makes codes
            // unique.
            tActivitySessionTicketGroupEntity tActivitySessionTicketGroupEntity = new tActivitySessionTicketGroupEntity(GetDataTable(new KeyValuePair<string, object>(tActivitySessionTicketGroupEntity.FieldCode, code)));
            return tActivitySessionTicketGroupEntity;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tActivitySessionTicketGroupEntity"></param>
        public string AddEntity(tActivitySessionTicketGroupEntity tActivitySessionTicketGroupEntity)
        {
            // strId is the return value and stays empty unless a sequence value is fetched below
            // or MySql or Access hands back the generated key.
            string strId = string.Empty;
            // A SortCode of null or 0 counts as unset and is replaced by the value
            // BaseClass.GetSequence gives for this table; any other value is kept.
            if (tActivitySessionTicketGroupEntity.SortCode == null || (tActivitySessionTicketGroupEntity.SortCode != null && tActivitySessionTicketGroupEntity.SortCode == 0))
            {
                tActivitySessionTicketGroupEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            #region SQLBuilder形式

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);

            sqlBuilder.BeginInsert(this.CurrentTableName, tActivitySessionTicketGroupEntity.FieldId);
            // Without identity the caller owns the key, and the entity's Id is written exactly as
            // it is.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldId, tActivitySessionTicketGroupEntity.Id);
            }
            else
            {
                // With identity but no returned Id on Oracle or SQL Server, the database fills the
                // key from a sequence named SEQ_ plus the upper-cased table name, e.g. table abc
                // gives SEQ_ABC.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_ABC on SQL Server; strId
                // stays empty.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tActivitySessionTicketGroupEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tActivitySessionTicketGroupEntity.FieldId, "NEXT VALUE FOR " + "SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {

                    // Reached with Identity set when ReturnId is true or the database is neither
                    // Oracle nor SQL Server, so this test passes only for Oracle or SQL Server
                    // with ReturnId; other databases leave the key column out for the database to
                    // fill.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // A missing Id is fetched from BaseSequenceManager, parsed to int and
                        // written back onto the caller's entity, and strId keeps it as the return
                        // value; an Id the entity already carries is written but leaves strId
                        // empty.
                        if (tActivitySessionTicketGroupEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(strId))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                strId = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tActivitySessionTicketGroupEntity.Id = int.Parse(strId);
                        }
                        sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldId, tActivitySessionTicketGroupEntity.Id);
                    }
                }
            }
            // Business columns come after the key through the same SetEntity that UpdateEntity
            // uses, so both statements map columns alike.
            SetEntity(sqlBuilder, tActivitySessionTicketGroupEntity);
            // Creator and modifier are both stamped on insert, so a new row starts with the same
            // user in both; without UserInfo these user columns are skipped while both times are
            // still set through SetDBNow.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tActivitySessionTicketGroupEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tActivitySessionTicketGroupEntity.FieldModifiedOn);
            // Only MySql or Access with Identity take EndInsert's result as the new Id; the
            // non-identity path, the sequence formula path and the other databases with identity
            // all return an empty string.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.MySql || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                strId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            #endregion


            return strId;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tActivitySessionTicketGroupEntity"></param>
        public int UpdateEntity(tActivitySessionTicketGroupEntity tActivitySessionTicketGroupEntity)
        {
            // The builder gets no identity flags because updates never write the key, and the
            // create columns are not set, so the stored creator and creation time are not written
            // by this statement.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            SetEntity(sqlBuilder, tActivitySessionTicketGroupEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tActivitySessionTicketGroupEntity.FieldModifiedOn);
            // Rows are matched on the entity's Id, so the entity must carry the key of the row to
            // change; the method returns what EndUpdate returns.
            sqlBuilder.SetWhere(tActivitySessionTicketGroupEntity.FieldId, tActivitySessionTicketGroupEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置实体到Sqlbuilder，参数化
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="tActivitySessionTicketGroupEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, tActivitySessionTicketGroupEntity tActivitySessionTicketGroupEntity)
        {
            // Each mapped property is passed to SetValue whatever its value, so a property left
            // unset on the entity is still sent; Id and audit columns are left to the callers.
            sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldCode, tActivitySessionTicketGroupEntity.Code);
            sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldName, tActivitySessionTicketGroupEntity.Name);
            sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldSessionID, tActivitySessionTicketGroupEntity.SessionID);
            sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldSessionSaleDT1, tActivitySessionTicketGroupEntity.SessionSaleDT1);
            sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldSessionSaleDT2, tActivitySessionTicketGroupEntity.SessionSaleDT2);
            sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldSessionNM, tActivitySessionTicketGroupEntity.SessionNM);
            sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldDescription, tActivitySessionTicketGroupEntity.Description);
            sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldEnabled, tActivitySessionTicketGroupEntity.Enabled);
            sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldDeletionStateCode, tActivitySessionTicketGroupEntity.DeletionStateCode);
            // SortCode is written as the entity holds it: AddEntity fills a null or 0 first,
            // UpdateEntity does not.
            sqlBuilder.SetValue(tActivitySessionTicketGroupEntity.FieldSortCode, tActivitySessionTicketGroupEntity.SortCode);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public int Delete(int id)
        {
            // Builds the Id condition and hands it to the inherited Delete overload, returning its
            // result.
            return Delete(new KeyValuePair<string, object>(tActivitySessionTicketGroupEntity.FieldId, id));
        }

         #region 日志相关
            /// <summary>
            /// 获取修改日志
            /// </summary>
            /// <param name="newEntity"></param>
            /// <returns></returns>
            public string GetUpdateLog(tActivitySessionTicketGroupEntity newEntity)
            {
                // Id goes through ToString and int.Parse, so a null Id turns into an empty string
                // and int.Parse throws FormatException.
                tActivitySessionTicketGroupEntity oldEntity = GetEntity(newEntity.Id.ToString());

                StringBuilder sb = new StringBuilder();
                // The log stays empty when the runtime types differ or Equals reports the entities
                // equal; otherwise each public property goes through BuildUpdateLog with its
                // display name from GetPropertyName, and the pieces are joined in reflection
                // order.
                if (oldEntity.GetType() == newEntity.GetType())
                {
                     if(!oldEntity.Equals(newEntity))
                     {
                         PropertyInfo[] properties = typeof(tActivitySessionTicketGroupEntity).GetProperties();
                         for (int i = 0; i < properties.Length; i++)
                         {
                             object value = properties[i].GetValue(oldEntity, null);
                             object newValue = properties[i].GetValue(newEntity, null);
                             sb.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), value, newValue));
                         }
                     }
                }
                return sb.ToString();
            }

            /// <summary>
            /// 获取修改日志
            /// </summary>
            /// <param name="id"></param>
            /// <param name="parameter"></param>
            /// <returns></returns>
            public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
            {
                // This blank entity serves only GetPropertyName; the old value comes from the
                // inherited GetProperty for this id, so here the key is used as a column name.
                tActivitySessionTicketGroupEntity oldEntity = new tActivitySessionTicketGroupEntity();

                object value = GetProperty(id, parameter.Key);
                     object newValue = parameter.Value;
                     return BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), value, newValue);
            }

            /// <summary>
            /// 获取修改日志
            /// </summary>
            /// <param name="id"></param>
            /// <param name="parameters"></param>
            /// <returns></returns>
            public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
            {
                // The row is loaded once and each key is looked up as a public property name; a
                // key matching no property makes GetProperty return null and GetValue then throws
                // NullReferenceException, and an empty list gives an empty string.
                tActivitySessionTicketGroupEntity oldEntity = GetEntity(id);

                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, object> parameter in parameters)
                {
                    object value = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                         object newValue = parameter.Value;
                         sb.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), value, newValue));
                }
                return sb.ToString();
            }
            #endregion
    }
}
