/*
 * Stores and updates one table of session ticket records, each tied to an activity, a session, an
 * area, a seat type and a ticket group, by turning a tActivitySessionTicketInUseEntity into
 * SQLBuilder insert and update statements on top of the inherited BaseManager members. The
 * constructors settle table, key and identity and may attach a DbHelper, a user and an option
 * table, and those choices then steer AddEntity's key handling and both methods' audit stamping.
 * SetEntity is the single column mapping shared by insert and update. The GetUpdateLog overloads
 * read stored values, compare them with incoming ones and join what BuildUpdateLog returns.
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
    /// 场次票组列车
    /// </summary>
    public class tActivitySessionTicketInUseManager : BaseManager, IBaseManager
    {
        /// <summary>
        ///  构造函数
        /// </summary>
        public tActivitySessionTicketInUseManager()
        {
            // Every chained constructor starts from these entity-derived defaults, with key column
            // "Id".
            CurrentTableName = tActivitySessionTicketInUseEntity.TableName;
            PrimaryKey = "Id";
            Identity = tActivitySessionTicketInUseEntity.keyIsIdentity;
        }

         /// <summary>
        ///  构造函数
        /// </summary>
         public tActivitySessionTicketInUseManager(string tableName)
        {
            // Does not chain to the parameterless constructor; it only fixes table name, key and
            // identity, without a DbHelper or user.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tActivitySessionTicketInUseEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">DbHelper</param>
        public tActivitySessionTicketInUseManager(IDbHelper dbHelper) : this()
        {
            // this() has already set table name, key and identity when the helper is stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">userInfo</param>
        public tActivitySessionTicketInUseManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary></summary>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="userInfo">userInfo</param>
        public tActivitySessionTicketInUseManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            // With a user bound, inserts and updates write the user id and real name into the
            // audit columns; without one they are skipped.
            this.UserInfo = userInfo;
        }

        /// <summary></summary>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="userInfo">userInfo</param>
        /// <param name="tableName">TableName</param>
        public tActivitySessionTicketInUseManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Chained last, so this name overrides the entity's table, which also changes the SEQ_
            // sequence names AddEntity builds.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper"></param>
        /// <param name="userInfo">userInfo</param>
        /// <param name="dtOptionInfo">OptionInfo</param>
        public tActivitySessionTicketInUseManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            // Stored on the instance; nothing in this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tActivitySessionTicketInUseEntity"></param>
        /// <returns></returns>
        public string Add(tActivitySessionTicketInUseEntity tActivitySessionTicketInUseEntity)
        {
            return AddEntity(tActivitySessionTicketInUseEntity);
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tActivitySessionTicketInUseEntity"></param>
        /// <param name="identity">是否是标识列</param>
        /// <param name="returnId">是否获取返回的ID值</param>
        /// <returns></returns>
        public string Add(tActivitySessionTicketInUseEntity tActivitySessionTicketInUseEntity, bool identity, bool returnId)
        {
            // Overwrites the manager's own flags rather than passing them per call, so they remain
            // in force for later Add calls too.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tActivitySessionTicketInUseEntity);
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tActivitySessionTicketInUseEntity"></param>
        /// <returns></returns>
        public int Update(tActivitySessionTicketInUseEntity tActivitySessionTicketInUseEntity)
        {
            return UpdateEntity(tActivitySessionTicketInUseEntity);
        }

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tActivitySessionTicketInUseEntity GetEntity(string id)
        {
            // Non-numeric text such as "x1" or an empty string makes int.Parse throw
            // FormatException; null throws ArgumentNullException.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实例
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public tActivitySessionTicketInUseEntity GetEntity(int id)
        {
            // Whatever GetDataTable returns for the Id condition is handed to the entity
            // constructor, which decides what no matching row produces.
            tActivitySessionTicketInUseEntity tActivitySessionTicketInUseEntity = new tActivitySessionTicketInUseEntity(GetDataTable(new KeyValuePair<string, object>(tActivitySessionTicketInUseEntity.FieldId, id)));
            return tActivitySessionTicketInUseEntity;
        }

        /// <summary>
        /// 通过编号获取实例
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public tActivitySessionTicketInUseEntity GetEntityByCode(string code)
        {
            // Matches on Code instead of Id; if several rows share a code the entity constructor
            // decides which is used.
            tActivitySessionTicketInUseEntity tActivitySessionTicketInUseEntity = new tActivitySessionTicketInUseEntity(GetDataTable(new KeyValuePair<string, object>(tActivitySessionTicketInUseEntity.FieldCode, code)));
            return tActivitySessionTicketInUseEntity;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="tActivitySessionTicketInUseEntity"></param>
        public string AddEntity(tActivitySessionTicketInUseEntity tActivitySessionTicketInUseEntity)
        {
            // Holds the key to hand back; it is filled only by a fetched sequence value or by the
            // MySql or Access insert result.
            string strId = string.Empty;
            // A null or zero SortCode gets the next BaseClass.GetSequence value for the current
            // table, e.g. SortCode 0 becomes that sequence value, while 5 stays 5.
            if (tActivitySessionTicketInUseEntity.SortCode == null || (tActivitySessionTicketInUseEntity.SortCode != null && tActivitySessionTicketInUseEntity.SortCode == 0))
            {
                tActivitySessionTicketInUseEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            #region SQLBuilder形式

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);

            sqlBuilder.BeginInsert(this.CurrentTableName, tActivitySessionTicketInUseEntity.FieldId);
            // Identity false means the key is supplied by the caller and written from the entity's
            // Id.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldId, tActivitySessionTicketInUseEntity.Id);
            }
            else
            {
                // Oracle or SQL Server with identity but no ReturnId let the database draw the key
                // inside the insert itself, from SEQ_ plus the upper-cased table name, e.g. table
                // xyz gives SEQ_XYZ.NEXTVAL or NEXT VALUE FOR SEQ_XYZ; nothing is returned for
                // this path.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tActivitySessionTicketInUseEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tActivitySessionTicketInUseEntity.FieldId, "NEXT VALUE FOR " + "SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {

                    // Here Identity is true, so this holds only for Oracle or SQL Server with
                    // ReturnId set; on any other database the key column is omitted and left for
                    // the database to fill.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // When the entity has no Id, a value is taken from BaseSequenceManager,
                        // written onto the caller's entity and kept in strId to be returned; a
                        // preset Id is written as is and strId stays empty.
                        if (tActivitySessionTicketInUseEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(strId))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                strId = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tActivitySessionTicketInUseEntity.Id = int.Parse(strId);
                        }
                        sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldId, tActivitySessionTicketInUseEntity.Id);
                    }
                }
            }
            // Adds the shared business columns, so insert and update stay in step whenever the
            // mapping changes.
            SetEntity(sqlBuilder, tActivitySessionTicketInUseEntity);
            // An insert stamps both create and modify columns with the same user and with SetDBNow
            // times; without UserInfo only the two time columns are set.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tActivitySessionTicketInUseEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tActivitySessionTicketInUseEntity.FieldModifiedOn);
            // EndInsert's result becomes the returned Id only for MySql or Access with identity;
            // for example a non-identity insert on SQL Server returns an empty string.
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
        /// <param name="tActivitySessionTicketInUseEntity"></param>
        public int UpdateEntity(tActivitySessionTicketInUseEntity tActivitySessionTicketInUseEntity)
        {
            // No identity flags are needed since the key is never written here; the create columns
            // are left out, so this update does not change them.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            SetEntity(sqlBuilder, tActivitySessionTicketInUseEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tActivitySessionTicketInUseEntity.FieldModifiedOn);
            // The WHERE clause uses the entity's Id, so an entity whose Id matches no row changes
            // nothing; EndUpdate's result is returned to the caller.
            sqlBuilder.SetWhere(tActivitySessionTicketInUseEntity.FieldId, tActivitySessionTicketInUseEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置实体到Sqlbuilder，参数化
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="tActivitySessionTicketInUseEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, tActivitySessionTicketInUseEntity tActivitySessionTicketInUseEntity)
        {
            // Each field is handed to SetValue unconditionally, so unset properties on the entity
            // are sent as well; Id and audit columns are added by the callers.
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldCode, tActivitySessionTicketInUseEntity.Code);
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldName, tActivitySessionTicketInUseEntity.Name);
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldActivityID, tActivitySessionTicketInUseEntity.ActivityID);
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldTActivitySessionID, tActivitySessionTicketInUseEntity.TActivitySessionID);
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldAreaID, tActivitySessionTicketInUseEntity.AreaID);
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldSeatType, tActivitySessionTicketInUseEntity.SeatType);
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldKindno, tActivitySessionTicketInUseEntity.Kindno);
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldIsSeat, tActivitySessionTicketInUseEntity.IsSeat);
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldBodate, tActivitySessionTicketInUseEntity.Bodate);
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldTicketGroupID, tActivitySessionTicketInUseEntity.TicketGroupID);
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldDescription, tActivitySessionTicketInUseEntity.Description);
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldEnabled, tActivitySessionTicketInUseEntity.Enabled);
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldDeletionStateCode, tActivitySessionTicketInUseEntity.DeletionStateCode);
            // SortCode is passed through unchanged; only AddEntity replaces a null or 0 before
            // calling this.
            sqlBuilder.SetValue(tActivitySessionTicketInUseEntity.FieldSortCode, tActivitySessionTicketInUseEntity.SortCode);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        public int Delete(int id)
        {
            // Wraps the id in an Id condition and returns whatever the inherited Delete overload
            // returns.
            return Delete(new KeyValuePair<string, object>(tActivitySessionTicketInUseEntity.FieldId, id));
        }

         #region 日志相关
            /// <summary>
            /// 获取修改日志
            /// </summary>
            /// <param name="newEntity"></param>
            /// <returns></returns>
            public string GetUpdateLog(tActivitySessionTicketInUseEntity newEntity)
            {
                // A null Id becomes an empty string through ToString, which int.Parse rejects with
                // FormatException.
                tActivitySessionTicketInUseEntity oldEntity = GetEntity(newEntity.Id.ToString());

                StringBuilder sb = new StringBuilder();
                // Nothing is logged when the runtime types differ or Equals reports the entities
                // equal; otherwise every public property is compared through BuildUpdateLog, with
                // display names from GetPropertyName and pieces joined in reflection order.
                if (oldEntity.GetType() == newEntity.GetType())
                {
                     if(!oldEntity.Equals(newEntity))
                     {
                         PropertyInfo[] properties = typeof(tActivitySessionTicketInUseEntity).GetProperties();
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
                // The new entity is only a source of display names; the stored value comes from
                // the inherited GetProperty by id and key, so the key acts as a column name here.
                tActivitySessionTicketInUseEntity oldEntity = new tActivitySessionTicketInUseEntity();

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
                // Loads the stored row once for all parameters; an empty list produces an empty
                // string.
                tActivitySessionTicketInUseEntity oldEntity = GetEntity(id);

                StringBuilder sb = new StringBuilder();
                foreach (KeyValuePair<string, object> parameter in parameters)
                {
                    // Keys are looked up as public property names; a key with no matching property
                    // makes GetProperty return null and the GetValue call throws
                    // NullReferenceException.
                    object value = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                         object newValue = parameter.Value;
                         sb.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), value, newValue));
                }
                return sb.ToString();
            }
            #endregion
    }
}
