/*
 * Stores TicketGuiGeDetailEntity objects as rows of one database table through the inherited
 * BaseManager members: insert, update, lookup by Id or Code, delete by Id, and text logs of field
 * changes. AddEntity and UpdateEntity each build one statement with a SQLBuilder, fill the
 * business columns through the shared SetEntity, and then add audit columns taken from UserInfo.
 * The Identity and ReturnId flags are instance state, so they decide for every insert on that
 * instance how the Id is produced and whether it is returned. The GetUpdateLog overloads read the
 * stored values first and pass old and new values to BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    public class TicketGuiGeDetailManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Default setup uses the entity's table name, "Id" as key column and the entity's identity
        /// setting. Most other constructors chain here; the tableName constructor repeats these
        /// values itself with a different table.
        /// </summary>
        public TicketGuiGeDetailManager()
        {
            CurrentTableName = TicketGuiGeDetailEntity.TableName;
            PrimaryKey = "Id";
            Identity = TicketGuiGeDetailEntity.keyIsIdentity;
        }

        public TicketGuiGeDetailManager(string tableName)
        {
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = TicketGuiGeDetailEntity.keyIsIdentity;
        }

        public TicketGuiGeDetailManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public TicketGuiGeDetailManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public TicketGuiGeDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        public TicketGuiGeDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // The chain runs the default constructor first, so the entity's table name is set and
            // then replaced by tableName.
            CurrentTableName = tableName;
        }

        public TicketGuiGeDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 添加 TicketGuiGeDetail
        /// Identity 主键是否Identity
        /// ReturnId 是否返回Id
        /// </summary>
        /// <param name="ticketGuiGeDetailEntity"></param>
        /// <returns></returns>
        public string Add(TicketGuiGeDetailEntity ticketGuiGeDetailEntity)
        {
            return AddEntity(ticketGuiGeDetailEntity);
        }

        /// <summary>
        /// 添加   TicketGuiGeDetail 并返回ID
        /// identity 主键是否Identity
        /// returnId 是否返回Id
        /// </summary>
        /// <param name="ticketGuiGeDetailEntity"></param>
        /// <param name="identity">主键是否Identity</param>
        /// <param name="returnId">是否返回Id</param>
        /// <returns></returns>
        public string Add(TicketGuiGeDetailEntity ticketGuiGeDetailEntity, bool identity, bool returnId)
        {
            // These assignments stay on the instance, so later calls to Add(entity) without flags
            // keep using them.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(ticketGuiGeDetailEntity);
        }

        /// <summary>
        /// 更新 TicketGuiGeDetail
        /// </summary>
        /// <param name="ticketGuiGeDetailEntity"></param>
        /// <returns></returns>
        public int Update(TicketGuiGeDetailEntity ticketGuiGeDetailEntity)
        {
            return UpdateEntity(ticketGuiGeDetailEntity);
        }

        /// <summary>
        /// 根据ID获取一个 TicketGuiGeDetailEntity
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public TicketGuiGeDetailEntity GetEntity(string id)
        {
            // The id text must parse as an int. Null or non-numeric text makes int.Parse throw
            // before any query runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 根据Id获取一个 TicketGuiGeDetailEntity
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public TicketGuiGeDetailEntity GetEntity(int id)
        {
            // Queries the rows whose Id equals id and wraps the resulting DataTable in a new
            // entity; how an empty result is handled depends on the entity constructor.
            TicketGuiGeDetailEntity ticketGuiGeDetailEntity = new TicketGuiGeDetailEntity(GetDataTable(new KeyValuePair<string, object>(TicketGuiGeDetailEntity.FieldId, id)));
            return ticketGuiGeDetailEntity;
        }

        /// <summary>
        /// 根据code获取一个 TicketGuiGeDetailEntity
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public TicketGuiGeDetailEntity GetEntityByCode(string code)
        {
            // Same lookup on the Code column. Nothing here makes Code unique, so the entity
            // constructor gets every row that matches.
            TicketGuiGeDetailEntity ticketGuiGeDetailEntity = new TicketGuiGeDetailEntity(GetDataTable(new KeyValuePair<string, object>(TicketGuiGeDetailEntity.FieldCode, code)));
            return ticketGuiGeDetailEntity;
        }


        /// <summary>
        /// 增加TicketGuiGeDetail
        /// returnId 是否返回Id
        /// </summary>
        /// <param name="ticketGuiGeDetailEntity"></param>
        /// <returns></returns>
        public string AddEntity(TicketGuiGeDetailEntity ticketGuiGeDetailEntity)
        {
            string strReturn = string.Empty;
            // A null or zero SortCode is replaced by BaseClass.GetSequence for the current table,
            // and the caller's entity is changed in place.
            if (ticketGuiGeDetailEntity.SortCode == null || ticketGuiGeDetailEntity.SortCode == 0)
            {
                ticketGuiGeDetailEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, Identity, ReturnId);
            // Id handling: without Identity the caller's Id is written as given. With Identity on
            // Oracle or DB2 and no ReturnId, a sequence expression goes into the SQL. With
            // Identity and ReturnId on Oracle or DB2, a sequence value is fetched first so it can
            // be returned. Any other case leaves the Id to the database.
            sqlBuilder.BeginInsert(CurrentTableName, TicketGuiGeDetailEntity.FieldId);
            if (!Identity)
            {
                sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldId, ticketGuiGeDetailEntity.Id);
            }
            else
            {
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For a table named abc this writes SEQ_ABC.NEXTVAL, so a sequence with
                        // that upper-cased name must exist; the generated Id is not returned.
                        sqlBuilder.SetFormula(TicketGuiGeDetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(TicketGuiGeDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // Only a null Id is fetched from BaseSequenceManager. A preset Id is
                        // written unchanged and the method then returns an empty string. A fetched
                        // value such as "42" becomes Id 42 on the entity and is also returned as
                        // "42".
                        if (ticketGuiGeDetailEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(strReturn))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, Identity);
                                strReturn = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            ticketGuiGeDetailEntity.Id = int.Parse(strReturn);
                        }
                        sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldId, ticketGuiGeDetailEntity.Id);
                    }
                }
            }
            // Business columns come first, then audit columns. With a null UserInfo the user id
            // and name columns are left out, but both timestamps are still set.
            SetEntity(sqlBuilder, ticketGuiGeDetailEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketGuiGeDetailEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketGuiGeDetailEntity.FieldModifiedOn);
            // Only SQL Server and Access with Identity take the Id from EndInsert's result. Every
            // other path returns the pre-fetched Oracle/DB2 value or an empty string.
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                strReturn = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return strReturn;
        }


        /// <summary>
        /// 更新 TicketGuiGeDetail
        /// </summary>
        /// <param name="ticketGuiGeDetailEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(TicketGuiGeDetailEntity ticketGuiGeDetailEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            // Rewrites every SetEntity column plus the modified audit fields and leaves the create
            // fields as they are. The row is chosen only by the entity's Id, so an Id that matches
            // no row changes nothing.
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, ticketGuiGeDetailEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketGuiGeDetailEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(TicketGuiGeDetailEntity.FieldId, ticketGuiGeDetailEntity.Id);
            return sqlBuilder.EndUpdate();
        }


        /// <summary>
        /// Holds the one list of business columns shared by insert and update, so a column added
        /// here is written by both. Id and audit columns are set by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, TicketGuiGeDetailEntity ticketGuiGeDetailEntity)
                {
		            sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldCode, ticketGuiGeDetailEntity.Code);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldName, ticketGuiGeDetailEntity.Name);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldKindno, ticketGuiGeDetailEntity.Kindno);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldGuiGeTeam, ticketGuiGeDetailEntity.GuiGeTeam);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldPrice, ticketGuiGeDetailEntity.Price);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldDescription, ticketGuiGeDetailEntity.Description);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldEnabled, ticketGuiGeDetailEntity.Enabled);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldDeletionStateCode, ticketGuiGeDetailEntity.DeletionStateCode);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeDetailEntity.FieldSortCode, ticketGuiGeDetailEntity.SortCode);
		    
		    
                }


        public int Delete(int id)
        {
            // Deletes by the Id column through the inherited key-value Delete.
            return Delete(new KeyValuePair<string, object>(TicketGuiGeDetailEntity.FieldId, id));
        }

        #endregion


        #region 更新日志
        public string GetUpdateLog(TicketGuiGeDetailEntity newEntity)
        {
            // newEntity.Id must be set: a null Id turns into empty text, which int.Parse rejects.
            TicketGuiGeDetailEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strReturn = new StringBuilder();
            // Logs only when the stored row has the same runtime type and Equals reports a
            // difference. Each public property of the entity type is then passed to BuildUpdateLog
            // with its old and new values, and the results are joined; otherwise the result is
            // empty.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] pps = typeof(TicketGuiGeDetailEntity).GetProperties();
                for (int i = 0; i < pps.Length; i++)
                {
                    object oldValue = pps[i].GetValue(oldEntity, null);
                    object newValue = pps[i].GetValue(newEntity, null);
                    strReturn.Append(BuildUpdateLog(pps[i].Name, newEntity.GetPropertyName(pps[i].Name), oldValue, newValue));
                }
            }
            return strReturn.ToString();
        }

        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            TicketGuiGeDetailEntity newEntity = new TicketGuiGeDetailEntity();
            // Reads just the stored value of one column through GetProperty; the blank entity
            // exists only to look up the display name for parameter.Key.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            TicketGuiGeDetailEntity oldEntity = GetEntity(id);
            StringBuilder strReturn = new StringBuilder();
            foreach (KeyValuePair<string, object> par in parameters)
            {
                // Keys must be exact, case-sensitive property names. An unknown key makes
                // GetProperty return null, and the call then throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(par.Key).GetValue(oldEntity, null);
                object newValue = par.Value;
                strReturn.Append(BuildUpdateLog(par.Key, oldEntity.GetPropertyName(par.Key), oldValue, newValue));
            }
            return strReturn.ToString();
        }
        #endregion
    }
}
