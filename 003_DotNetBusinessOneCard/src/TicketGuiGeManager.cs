/*
 * Stores TicketGuiGeEntity objects as rows of one table through the inherited BaseManager members:
 * insert with several ways of producing the Id, update by Id, lookup by Id or Code, delete by Id,
 * and change logs. Inserts and updates both build a SQLBuilder statement, fill the business
 * columns through SetEntity, and then add audit columns from UserInfo. Identity and ReturnId are
 * kept on the manager instance and steer every insert made through it. The GetUpdateLog overloads
 * read stored values and compare them with new ones through BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    public class TicketGuiGeManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Sets the entity's own table name, "Id" as key column and the entity's identity flag; the
        /// constructors that take a DbHelper or a user chain here.
        /// </summary>
        public TicketGuiGeManager()
        {
            CurrentTableName = TicketGuiGeEntity.TableName;
            PrimaryKey = "Id";
            Identity = TicketGuiGeEntity.keyIsIdentity;
        }

        /// <summary>
        /// Repeats the default setup without chaining, only with a different table.
        /// </summary>
        public TicketGuiGeManager(string tableName)
        {
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = TicketGuiGeEntity.keyIsIdentity;
        }

        public TicketGuiGeManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public TicketGuiGeManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public TicketGuiGeManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        public TicketGuiGeManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // The default chain has already set the entity's table name, and this line overrides
            // it.
            CurrentTableName = tableName;
        }

        public TicketGuiGeManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 添加 TicketGuiGe
        /// Identity 主键是否Identity
        /// ReturnId 是否返回Id
        /// </summary>
        /// <param name="ticketGuiGeEntity"></param>
        /// <returns></returns>
        public string Add(TicketGuiGeEntity ticketGuiGeEntity)
        {
            return AddEntity(ticketGuiGeEntity);
        }

        /// <summary>
        /// 添加   TicketGuiGe 并返回ID
        /// identity 主键是否Identity
        /// returnId 是否返回Id
        /// </summary>
        /// <param name="ticketGuiGeEntity"></param>
        /// <param name="identity">主键是否Identity</param>
        /// <param name="returnId">是否返回Id</param>
        /// <returns></returns>
        public string Add(TicketGuiGeEntity ticketGuiGeEntity, bool identity, bool returnId)
        {
            // The flags are not reset after this call, so they also apply to later inserts on the
            // same instance.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(ticketGuiGeEntity);
        }

        /// <summary>
        /// 更新 TicketGuiGe
        /// </summary>
        /// <param name="ticketGuiGeEntity"></param>
        /// <returns></returns>
        public int Update(TicketGuiGeEntity ticketGuiGeEntity)
        {
            return UpdateEntity(ticketGuiGeEntity);
        }

        /// <summary>
        /// 根据ID获取一个 TicketGuiGeEntity
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public TicketGuiGeEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric id text, so no query runs for such input.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 根据Id获取一个 TicketGuiGeEntity
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public TicketGuiGeEntity GetEntity(int id)
        {
            // Fetches the rows where Id equals id and hands the DataTable to the entity
            // constructor, which decides what a missing row yields.
            TicketGuiGeEntity ticketGuiGeEntity = new TicketGuiGeEntity(GetDataTable(new KeyValuePair<string, object>(TicketGuiGeEntity.FieldId, id)));
            return ticketGuiGeEntity;
        }

        /// <summary>
        /// 根据code获取一个 TicketGuiGeEntity
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public TicketGuiGeEntity GetEntityByCode(string code)
        {
            // Looks up by the Code column instead; this code does not require Code to be unique.
            TicketGuiGeEntity ticketGuiGeEntity = new TicketGuiGeEntity(GetDataTable(new KeyValuePair<string, object>(TicketGuiGeEntity.FieldCode, code)));
            return ticketGuiGeEntity;
        }


        /// <summary>
        /// 增加TicketGuiGe
        /// returnId 是否返回Id
        /// </summary>
        /// <param name="ticketGuiGeEntity"></param>
        /// <returns></returns>
        public string AddEntity(TicketGuiGeEntity ticketGuiGeEntity)
        {
            string strReturn = string.Empty;
            // A null or 0 SortCode is filled from BaseClass.GetSequence for the current table, and
            // the caller's entity is changed in place.
            if (ticketGuiGeEntity.SortCode == null || ticketGuiGeEntity.SortCode == 0)
            {
                ticketGuiGeEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, TicketGuiGeEntity.FieldId);
            // Without Identity the caller must supply the Id, because it is written as given.
            if (!Identity)
            {
                sqlBuilder.SetValue(TicketGuiGeEntity.FieldId, ticketGuiGeEntity.Id);
            }
            else
            {
                // Identity without ReturnId on Oracle or DB2 lets the database sequence produce
                // the Id inside the statement, so no Id is known afterwards.
                if (!ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(TicketGuiGeEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // For a table named abc this writes NEXT VALUE FOR SEQ_ABC, which needs a
                        // sequence with that upper-cased name.
                        sqlBuilder.SetFormula(TicketGuiGeEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // With ReturnId on Oracle or DB2, a null Id is fetched from
                        // BaseSequenceManager first, so it can be both written and returned. For
                        // example, "7" gives Id 7 and the return value "7". A preset Id is kept,
                        // and the method returns an empty string.
                        if (ticketGuiGeEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(strReturn))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, Identity);
                                strReturn = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            ticketGuiGeEntity.Id = int.Parse(strReturn);
                        }
                        sqlBuilder.SetValue(TicketGuiGeEntity.FieldId, ticketGuiGeEntity.Id);
                    }
                }
            }
            // Business columns first, then audit columns. A null UserInfo drops only the user id
            // and name, while create and modified times are still set.
            SetEntity(sqlBuilder, ticketGuiGeEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketGuiGeEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketGuiGeEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketGuiGeEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketGuiGeEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(TicketGuiGeEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketGuiGeEntity.FieldModifiedOn);
            // SQL Server and Access with Identity take the returned Id from EndInsert. Any other
            // path returns the pre-fetched sequence value or an empty string.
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
        /// 更新 TicketGuiGe
        /// </summary>
        /// <param name="ticketGuiGeEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(TicketGuiGeEntity ticketGuiGeEntity)
        {
            // Writes every SetEntity column and the modified audit fields, keeping the create
            // fields. The WHERE clause uses only the entity's Id, so an Id matching no row changes
            // nothing.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, ticketGuiGeEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(TicketGuiGeEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(TicketGuiGeEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(TicketGuiGeEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(TicketGuiGeEntity.FieldId, ticketGuiGeEntity.Id);
            return sqlBuilder.EndUpdate();
        }


        /// <summary>
        /// Business columns shared by insert and update; changing this list affects both. Id and
        /// audit columns are set by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, TicketGuiGeEntity ticketGuiGeEntity)
                {
		            sqlBuilder.SetValue(TicketGuiGeEntity.FieldCode, ticketGuiGeEntity.Code);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeEntity.FieldName, ticketGuiGeEntity.Name);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeEntity.FieldKindno, ticketGuiGeEntity.Kindno);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeEntity.FieldGroupID, ticketGuiGeEntity.GroupID);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeEntity.FieldDescription, ticketGuiGeEntity.Description);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeEntity.FieldEnabled, ticketGuiGeEntity.Enabled);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeEntity.FieldDeletionStateCode, ticketGuiGeEntity.DeletionStateCode);
		    
		    
		            sqlBuilder.SetValue(TicketGuiGeEntity.FieldSortCode, ticketGuiGeEntity.SortCode);
		    
		    
                }


        public int Delete(int id)
        {
            // Removes rows whose Id equals id through the inherited key-value Delete.
            return Delete(new KeyValuePair<string, object>(TicketGuiGeEntity.FieldId, id));
        }

        #endregion


        #region 更新日志
        public string GetUpdateLog(TicketGuiGeEntity newEntity)
        {
            // The stored row is loaded by newEntity.Id; a null Id becomes empty text and int.Parse
            // throws.
            TicketGuiGeEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strReturn = new StringBuilder();
            // The log is built only when both objects have the same runtime type and Equals
            // reports a difference. Each public property of TicketGuiGeEntity then contributes the
            // output of BuildUpdateLog; otherwise the result is empty.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                PropertyInfo[] pps = typeof(TicketGuiGeEntity).GetProperties();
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
            TicketGuiGeEntity newEntity = new TicketGuiGeEntity();
            // Only this one column's stored value is read; the blank entity just gives the display
            // name for the key.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            TicketGuiGeEntity oldEntity = GetEntity(id);
            StringBuilder strReturn = new StringBuilder();
            foreach (KeyValuePair<string, object> par in parameters)
            {
                // Each key is used as a case-sensitive property name. An unknown key gives a null
                // PropertyInfo and the call throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(par.Key).GetValue(oldEntity, null);
                object newValue = par.Value;
                strReturn.Append(BuildUpdateLog(par.Key, oldEntity.GetPropertyName(par.Key), oldValue, newValue));
            }
            return strReturn.ToString();
        }
        #endregion
    }
}
