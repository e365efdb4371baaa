/*
 * Stores and reads rows of a ticket pay-way table, with money, pay-type and sale columns, through
 * the inherited BaseManager helpers and an SQLBuilder. The constructors fix the table name, the
 * primary key "Id" and the identity flag, then optionally attach a DbHelper, the current user and
 * an option table. Every Add overload ends in AddEntity. AddEntity fills SortCode, decides per
 * database type how the Id is produced, writes the business columns through SetEntity, stamps the
 * audit columns and runs the insert. UpdateEntity reuses SetEntity, and the GetUpdateLog overloads
 * compare stored values with new ones and pass each pair to BuildUpdateLog.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace DotNet.Business.OneCard
{
    public class ticketpaywayManager : BaseManager, IBaseManager
    {
        public ticketpaywayManager()
        {
            // The table name and identity flag come from the entity's static members, so inserts
            // follow keyIsIdentity unless Add(entity, identity, returnId) overrides it.
            CurrentTableName = ticketpaywayEntity.TableName;

            PrimaryKey = "Id";
            Identity = ticketpaywayEntity.keyIsIdentity;
        }

        /// <summary>
        /// Targets another table with the same columns; the Oracle and Dm sequence names and the
        /// SortCode and Id sequence keys are all derived from this name.
        /// </summary>
        public ticketpaywayManager(string tableName)
        {
            CurrentTableName = tableName;

            PrimaryKey = "Id";
            Identity = ticketpaywayEntity.keyIsIdentity;
        }

        /// <summary>
        /// this() runs first, so the table, key and identity flag are already set before the helper
        /// is stored.
        /// </summary>
        public ticketpaywayManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public ticketpaywayManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public ticketpaywayManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// The table name override is applied last, after the chained constructors have set the
        /// default from the entity.
        /// </summary>
        public ticketpaywayManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        public ticketpaywayManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="ticketpaywayEntity"></param>
        /// <returns></returns>
        public string Add(ticketpaywayEntity ticketpaywayEntity)
        {
            return AddEntity(ticketpaywayEntity);
        }

        /// <summary>
        ///  添加
        /// </summary>
        /// <param name="ticketpaywayEntity"></param>
        /// <param name="identity"></param>
        /// <param name="returnId"></param>
        /// <returns></returns>
        public string Add(ticketpaywayEntity ticketpaywayEntity, bool identity, bool returnId)
        {
            // These flags are written to the instance, so they stay in force for every later
            // insert made through this manager, not just this call.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(ticketpaywayEntity);
        }

        /// <summary>
        /// 修改实体
        /// </summary>
        /// <param name="ticketpaywayEntity"></param>
        /// <returns>修改记录数</returns>
        public int Update(ticketpaywayEntity ticketpaywayEntity)
        {
            return UpdateEntity(ticketpaywayEntity);
        }


        public ticketpaywayEntity GetEntity(string id)
        {
            // int.Parse throws on a null or non-numeric id, so callers must pass a numeric string.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns>entity</returns>
        public ticketpaywayEntity GetEntity(int id)
        {
            // Filters the table on the Id column and builds the entity from the returned
            // DataTable.
            ticketpaywayEntity ticketpaywayEntity = new ticketpaywayEntity(GetDataTable(new KeyValuePair<string, object>(ticketpaywayEntity.FieldId, id)));
            return ticketpaywayEntity;
        }

        /// <summary>
        /// 获取实体By编码
        /// </summary>
        /// <param name="code"></param>
        /// <returns>entity</returns>
        public ticketpaywayEntity GetEntityByCode(string code)
        {
            ticketpaywayEntity ticketpaywayEntity = new ticketpaywayEntity(GetDataTable(new KeyValuePair<string, object>(ticketpaywayEntity.FieldCode, code)));
            return ticketpaywayEntity;
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="ticketpaywayEntity"></param>
        /// <returns></returns>
        public string AddEntity(ticketpaywayEntity ticketpaywayEntity)
        {
            string result = string.Empty;
            // Only a null or zero SortCode is replaced with the table's next sequence value; any
            // other value the caller set is kept.
            if (ticketpaywayEntity.SortCode == null || ticketpaywayEntity.SortCode == 0)
            {
                ticketpaywayEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // The builder gets Identity and ReturnId, and BeginInsert gets the Id column name so
            // the builder can return the generated key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, ticketpaywayEntity.FieldId);   //如果是自增列，传入要返回的自增列的列名
            // Without identity the caller's Id is written as given, so the caller is responsible
            // for a unique key.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(ticketpaywayEntity.FieldId, ticketpaywayEntity.Id);
            }
            else
            {
                // For Oracle or Dm with identity and no returned Id, the database fills Id inside
                // the INSERT itself, e.g. table "ticketpayway" on Oracle gives
                // SEQ_TICKETPAYWAY.NEXTVAL. The value is never read back, so result stays empty.
                if ((ReturnId == false) && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(ticketpaywayEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        sqlBuilder.SetFormula(ticketpaywayEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    #region 获取当前最大ID
                    //如果要自动生成ID，并且返回自动生成的ID,并且是自增列       
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        if (!ticketpaywayEntity.Id.HasValue)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = sequenceManager.GetSequence(CurrentTableName);
                            }
                            // int.Parse throws if the sequence manager returns a non-numeric
                            // string.
                            ticketpaywayEntity.Id = int.Parse(result);
                        }
                        sqlBuilder.SetValue(ticketpaywayEntity.FieldId, ticketpaywayEntity.Id);
                    }
                    #endregion
                }
            }
            // Writes every business column, including the SortCode filled above.
            SetEntity(sqlBuilder, ticketpaywayEntity);
            //不是升级程序
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(ticketpaywayEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ticketpaywayEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ticketpaywayEntity.FieldCreateOn);

            // 不是升级程序
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(ticketpaywayEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ticketpaywayEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ticketpaywayEntity.FieldModifiedOn);
            // Only SqlServer or MySql with identity take the new key from EndInsert, e.g. "105".
            // In every other case the EndInsert result is dropped, and result is either the Oracle
            // or Dm sequence string fetched above or empty.
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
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
        /// 添加实体
        /// </summary>
        /// <param name="ticketpaywayEntity"></param>
        /// <returns></returns>
        public string AddEntity2(ticketpaywayEntity ticketpaywayEntity)
        {
            string result = string.Empty;
            if (ticketpaywayEntity.SortCode == null || ticketpaywayEntity.SortCode == 0)
            {
                ticketpaywayEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, ticketpaywayEntity.FieldId);   //如果是自增列，传入要返回的自增列的列名
            if (!this.Identity)
            {
                sqlBuilder.SetValue(ticketpaywayEntity.FieldId, ticketpaywayEntity.Id);
            }
            else
            {
                if ((ReturnId == false) && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(ticketpaywayEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        sqlBuilder.SetFormula(ticketpaywayEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    #region 获取当前最大ID
                    //如果要自动生成ID，并且返回自动生成的ID,并且是自增列       
                    if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        if (!ticketpaywayEntity.Id.HasValue)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = sequenceManager.GetSequence(CurrentTableName);
                            }
                            ticketpaywayEntity.Id = int.Parse(result);
                        }
                        sqlBuilder.SetValue(ticketpaywayEntity.FieldId, ticketpaywayEntity.Id);
                    }
                    #endregion
                }
            }
            SetEntity(sqlBuilder, ticketpaywayEntity);
            //不是升级程序
            if (this.UserInfo != null)
            {
                // Example: CreateUserId "12" is written even when UserInfo.Id differs, and an
                // empty CreateUserId falls back to UserInfo.Id. With no UserInfo, the entity's own
                // creator values are not written at all. The modifier columns below still always
                // take the current user.
                if (string.IsNullOrEmpty(ticketpaywayEntity.CreateUserId))
                    sqlBuilder.SetValue(ticketpaywayEntity.FieldCreateUserId, this.UserInfo.Id);
                else
                    sqlBuilder.SetValue(ticketpaywayEntity.FieldCreateUserId, ticketpaywayEntity.CreateUserId);
                if (string.IsNullOrEmpty(ticketpaywayEntity.CreateBy))
                    sqlBuilder.SetValue(ticketpaywayEntity.FieldCreateBy, this.UserInfo.RealName);
                else
                    sqlBuilder.SetValue(ticketpaywayEntity.FieldCreateBy, ticketpaywayEntity.CreateBy);
            }
            sqlBuilder.SetDBNow(ticketpaywayEntity.FieldCreateOn);

            // 不是升级程序
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(ticketpaywayEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ticketpaywayEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ticketpaywayEntity.FieldModifiedOn);
            if (Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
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
        /// 修改一个实体
        /// </summary>        
        /// <param name="ticketpaywayEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(ticketpaywayEntity ticketpaywayEntity)
        {
            // This builder is built without the Identity and ReturnId flags, which only the insert
            // path needs.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);

            // Rewrites every mapped column from the entity, not only the changed ones. The create
            // columns are left untouched, so the original creator and create time are kept.
            SetEntity(sqlBuilder, ticketpaywayEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(ticketpaywayEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ticketpaywayEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ticketpaywayEntity.FieldModifiedOn);
            // The WHERE clause matches on the entity's Id, and EndUpdate returns the changed-row
            // count that Update passes on.
            sqlBuilder.SetWhere(ticketpaywayEntity.FieldId, ticketpaywayEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        /// <summary>
        /// Shared by the insert and update paths, so a column added here is written by both. Id and
        /// the audit columns are not included because the callers set them themselves.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, ticketpaywayEntity ticketpaywayEntity)
        {
            sqlBuilder.SetValue(ticketpaywayEntity.FieldCode, ticketpaywayEntity.Code);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldName, ticketpaywayEntity.Name);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldOrderno, ticketpaywayEntity.Orderno);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldRec_money, ticketpaywayEntity.Rec_money);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldJieSuanMoney, ticketpaywayEntity.JieSuanMoney);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldBackMoney, ticketpaywayEntity.BackMoney);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldTPayWayid, ticketpaywayEntity.TPayWayid);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldSocialno, ticketpaywayEntity.Socialno);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldSocialNM, ticketpaywayEntity.SocialNM);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldAdd_date, ticketpaywayEntity.Add_date);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldWindowsno, ticketpaywayEntity.Windowsno);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldSaleIP, ticketpaywayEntity.SaleIP);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldTerminalNum, ticketpaywayEntity.TerminalNum);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldUserid, ticketpaywayEntity.Userid);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldSortCode, ticketpaywayEntity.SortCode);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldDeletionStateCode, ticketpaywayEntity.DeletionStateCode);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldEnabled, ticketpaywayEntity.Enabled);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldDescription, ticketpaywayEntity.Description);

            sqlBuilder.SetValue(ticketpaywayEntity.FieldBodate, ticketpaywayEntity.Bodate);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldOperateOrder, ticketpaywayEntity.OperateOrder);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldIsSuccess, ticketpaywayEntity.IsSuccess);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldTb_ticketsale_id, ticketpaywayEntity.Tb_ticketsale_id);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldTbackticketMainID, ticketpaywayEntity.TbackticketMainID);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldPayType, ticketpaywayEntity.PayType);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldPaidtype, ticketpaywayEntity.Paidtype);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldSaleDate, ticketpaywayEntity.SaleDate);

            sqlBuilder.SetValue(ticketpaywayEntity.FieldBillType, ticketpaywayEntity.BillType);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldSaleUser, ticketpaywayEntity.SaleUser);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldMerchantInfoID, ticketpaywayEntity.MerchantInfoID);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldUseDate, ticketpaywayEntity.UseDate);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldDebt, ticketpaywayEntity.Debt);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldIndebt, ticketpaywayEntity.Indebt);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldJobType, ticketpaywayEntity.JobType);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldMoneyAccount, ticketpaywayEntity.MoneyAccount);
            sqlBuilder.SetValue(ticketpaywayEntity.FieldMoneyAccountID, ticketpaywayEntity.MoneyAccountID);

            sqlBuilder.SetValue(ticketpaywayEntity.FieldDebtPeople, ticketpaywayEntity.DebtPeople);
        }

        /// <summary>
        /// 删除实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Passes an Id key filter to the inherited Delete.
            return Delete(new KeyValuePair<string, object>(ticketpaywayEntity.FieldId, id));
        }

        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(ticketpaywayEntity newEntity)
        {
            // Reloads the stored row through the string overload. A null Id turns into "" and then
            // fails in int.Parse.
            ticketpaywayEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder result = new StringBuilder();
            // When the types differ or Equals reports the two entities as equal, no property is
            // compared and an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Walks every public property of the entity type. For each one it hands
                // BuildUpdateLog the property name, the label from GetPropertyName, and the old
                // and new values, then joins the results in property order.
                System.Reflection.PropertyInfo[] propertyInfoArray = typeof(ticketpaywayEntity).GetProperties();
                for (int i = 0; i < propertyInfoArray.Length; i++)
                {
                    object oldValue = propertyInfoArray[i].GetValue(oldEntity, null);
                    object newValue = propertyInfoArray[i].GetValue(newEntity, null);
                    result.Append(BuildUpdateLog(propertyInfoArray[i].Name, newEntity.GetPropertyName(propertyInfoArray[i].Name), oldValue, newValue));
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="id">实体Id</param>
        /// <param name="parameter">参数</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity is only used to look up the label. The old value is read through
            // the inherited GetProperty using the id and the parameter key.
            ticketpaywayEntity oldEntity = new ticketpaywayEntity();
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="id">实体Id</param>
        /// <param name="parameters">参数</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Each parameter key must be a property name of the entity, because GetProperty
            // returns null for an unknown name and the following GetValue call then throws.
            ticketpaywayEntity oldEntity = GetEntity(id);
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                result.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return result.ToString();
        }
    }
}
