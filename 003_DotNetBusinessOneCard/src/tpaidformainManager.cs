/*
 * Reads and writes rows of one paid-order table through the inherited BaseManager plumbing and an
 * SQLBuilder, and builds change-log text for updates. The constructors fix the table name, the
 * primary key column "Id" and whether ids come from an identity sequence. The Add and Update calls
 * pass the entity to AddEntity or UpdateEntity, and both share SetEntity to copy the business
 * columns. Identity and ReturnId are instance state that Add can overwrite, so they shape every
 * later insert on the same manager. The GetUpdateLog overloads compare stored values with new ones
 * and hand each pair to BuildUpdateLog.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tpaidformain
    /// </summary>
    public class tpaidformainManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Default setup used by most other constructors through this(): the entity's own table
        /// name, key column "Id" and the entity's identity flag.
        /// </summary>
        public tpaidformainManager()
        {
            this.CurrentTableName = tpaidformainEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tpaidformainEntity.keyIsIdentity;
        }

        /// <summary>
        /// Does not chain to this(), so DbHelper and UserInfo stay unset unless the caller assigns
        /// them before any query.
        /// </summary>
        public tpaidformainManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tpaidformainEntity.keyIsIdentity;
        }

        public tpaidformainManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public tpaidformainManager(BaseUserInfo userInfo)
            : this()
        {
            // 操作员信息
            this.UserInfo = userInfo;
        }

        public tpaidformainManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // 操作员信息
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// Chains through the dbHelper and userInfo constructors, which set the default table name,
        /// then replaces it with tableName.
        /// </summary>
        public tpaidformainManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// The option table is only stored here for later permission checks in the base class.
        /// </summary>
        public tpaidformainManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // 操作员权限设置
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 获取表的信息
        public string Add(tpaidformainEntity tpaidformainEntity)
        {
            // 添加信息
            return this.AddEntity(tpaidformainEntity);
        }

        /// <summary>
        /// The identity and returnId values stay on the manager, so later Add calls on this
        /// instance use them too, not the entity defaults.
        /// </summary>
        public string Add(tpaidformainEntity tpaidformainEntity, bool identity, bool returnId)
        {
            // 添加信息
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tpaidformainEntity);
        }

        public int Update(tpaidformainEntity tpaidformainEntity)
        {
            // 修改信息
            return this.UpdateEntity(tpaidformainEntity);
        }

        /// <summary>
        /// int.Parse throws on a null or non-numeric id, so callers must pass the numeric key as
        /// text.
        /// </summary>
        public tpaidformainEntity GetEntity(string id)
        {
            // 通过ID得到信息
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// Runs a single-key lookup on the Id column and fills a new entity from the returned
        /// table.
        /// </summary>
        public tpaidformainEntity GetEntity(int id)
        {
            // 通过ID得到信息
            KeyValuePair<string, object> keyValuePair = new KeyValuePair<string, object>(DotNet.Business.OneCard.tpaidformainEntity.FieldId, id);
            DataTable dataTable = this.GetDataTable(keyValuePair);
            tpaidformainEntity tpaidformainEntity = new tpaidformainEntity(dataTable);
            return tpaidformainEntity;
        }

        /// <summary>
        /// Same lookup as GetEntity but keyed on the Code column; if several rows share a code, the
        /// entity constructor decides which row is used.
        /// </summary>
        public tpaidformainEntity GetEntityByCode(string code)
        {
            // 通过Code得到信息
            KeyValuePair<string, object> keyValuePair = new KeyValuePair<string, object>(DotNet.Business.OneCard.tpaidformainEntity.FieldCode, code);
            DataTable dataTable = this.GetDataTable(keyValuePair);
            tpaidformainEntity tpaidformainEntity = new tpaidformainEntity(dataTable);
            return tpaidformainEntity;
        }


        /// <summary>
        /// Returns the new key as text only in two cases: a sequence value fetched in the
        /// Oracle/SqlServer ReturnId path when the entity had no Id, or the value EndInsert gives
        /// for MySql/Access identity tables. In every other case it returns an empty string.
        /// </summary>
        public string AddEntity(tpaidformainEntity tpaidformainEntity)
        {
            string id = string.Empty;
            // A SortCode of null or 0 counts as unset and is filled from the table's sequence, so
            // an explicit 0 can never be stored.
            if (tpaidformainEntity.SortCode == null || tpaidformainEntity.SortCode == 0)
            {
                tpaidformainEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // The builder gets the same Identity and ReturnId flags, so its insert handling
            // matches the branch chosen below.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tpaidformainEntity.FieldId);
            // Without identity the caller owns the key, and the entity's Id is written as is.
            if (this.Identity == false)
            {
                sqlBuilder.SetValue(tpaidformainEntity.FieldId, tpaidformainEntity.Id);
            }
            else
            {
                // With identity but no need to return the id, Oracle and SqlServer get a sequence
                // expression in the SQL. For table "tpaidformain" the formulas are
                // SEQ_TPAIDFORMAIN.NEXTVAL and NEXT VALUE FOR SEQ_TPAIDFORMAIN, so that sequence
                // must exist in the database.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // 让数据库自己产生序列
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tpaidformainEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tpaidformainEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    #region Identity = true
                    // This path runs when ReturnId is true on Oracle/SqlServer. The key is fetched
                    // before the insert so it can be returned. An Id already on the entity is kept
                    // and written unchanged, and id stays empty.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // 让系统自己产生序列
                        if (tpaidformainEntity.Id == null)
                        {
                            // id is still empty at this point, so a null Id always leads to a
                            // fresh sequence fetch.
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // int.Parse fails if the sequence manager returns non-numeric text.
                            tpaidformainEntity.Id = int.Parse(id);
                        }
                        sqlBuilder.SetValue(tpaidformainEntity.FieldId, tpaidformainEntity.Id);
                    }
                    #endregion
                }
            }
            // Business columns are written after the key so the statement carries the key choice
            // made above.
            this.SetEntity(sqlBuilder, tpaidformainEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tpaidformainEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tpaidformainEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // Create and modify times both use the database clock, not the client clock. The user
            // columns are filled only when UserInfo is set.
            sqlBuilder.SetDBNow(tpaidformainEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tpaidformainEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tpaidformainEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tpaidformainEntity.FieldModifiedOn);
            // For MySql and Access with identity, no Id column was set. The database assigns it,
            // and EndInsert's result becomes the returned id.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.MySql || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                # region MySql || Access
                id = sqlBuilder.EndInsert().ToString();
                #endregion
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return id;
        }

        /// <summary>
        /// Rewrites every column in SetEntity plus the modify audit fields for the row whose Id
        /// matches. Create fields are left untouched, and the method returns whatever count
        /// EndUpdate reports.
        /// </summary>
        public int UpdateEntity(tpaidformainEntity tpaidformainEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);

            this.SetEntity(sqlBuilder, tpaidformainEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tpaidformainEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tpaidformainEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tpaidformainEntity.FieldModifiedOn);
            // The WHERE uses the entity's Id, so an entity with no Id matches no intended row.
            sqlBuilder.SetWhere(tpaidformainEntity.FieldId, tpaidformainEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Shared by insert and update so both write the same column set. The key and the audit
        /// columns are left to the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tpaidformainEntity tpaidformainEntity)
        {
            sqlBuilder.SetValue(tpaidformainEntity.FieldCode, tpaidformainEntity.Code);
            sqlBuilder.SetValue(tpaidformainEntity.FieldName, tpaidformainEntity.Name);
            sqlBuilder.SetValue(tpaidformainEntity.FieldUserid, tpaidformainEntity.Userid);
            sqlBuilder.SetValue(tpaidformainEntity.FieldWindowsno, tpaidformainEntity.Windowsno);
            sqlBuilder.SetValue(tpaidformainEntity.FieldDt, tpaidformainEntity.Dt);
            sqlBuilder.SetValue(tpaidformainEntity.FieldTotalmoney, tpaidformainEntity.Totalmoney);
            sqlBuilder.SetValue(tpaidformainEntity.FieldAddtotalmoney, tpaidformainEntity.Addtotalmoney);
            sqlBuilder.SetValue(tpaidformainEntity.FieldTotalmoney2, tpaidformainEntity.Totalmoney2);
            sqlBuilder.SetValue(tpaidformainEntity.FieldGivetotalmoney, tpaidformainEntity.Givetotalmoney);
            sqlBuilder.SetValue(tpaidformainEntity.FieldPaidtype, tpaidformainEntity.Paidtype);
            sqlBuilder.SetValue(tpaidformainEntity.FieldBillType, tpaidformainEntity.BillType);
            sqlBuilder.SetValue(tpaidformainEntity.FieldBookno, tpaidformainEntity.Bookno);
            sqlBuilder.SetValue(tpaidformainEntity.FieldGetTicketTime, tpaidformainEntity.GetTicketTime);
            sqlBuilder.SetValue(tpaidformainEntity.FieldSocialno, tpaidformainEntity.Socialno);
            sqlBuilder.SetValue(tpaidformainEntity.FieldSocialNM, tpaidformainEntity.SocialNM);
            sqlBuilder.SetValue(tpaidformainEntity.FieldTerminalNum, tpaidformainEntity.TerminalNum);
            sqlBuilder.SetValue(tpaidformainEntity.FieldSalePCIP, tpaidformainEntity.SalePCIP);
            sqlBuilder.SetValue(tpaidformainEntity.FieldSalePCName, tpaidformainEntity.SalePCName);
            sqlBuilder.SetValue(tpaidformainEntity.FieldBdate, tpaidformainEntity.Bdate);
            sqlBuilder.SetValue(tpaidformainEntity.FieldEdatr, tpaidformainEntity.Edatr);
            sqlBuilder.SetValue(tpaidformainEntity.FieldSortCode, tpaidformainEntity.SortCode);
            sqlBuilder.SetValue(tpaidformainEntity.FieldDeletionStateCode, tpaidformainEntity.DeletionStateCode);
            sqlBuilder.SetValue(tpaidformainEntity.FieldEnabled, tpaidformainEntity.Enabled);
            sqlBuilder.SetValue(tpaidformainEntity.FieldDescription, tpaidformainEntity.Description);
            sqlBuilder.SetValue(tpaidformainEntity.FieldPeople, tpaidformainEntity.People);
            sqlBuilder.SetValue(tpaidformainEntity.FieldPhone, tpaidformainEntity.Phone);
            sqlBuilder.SetValue(tpaidformainEntity.FieldSaleNO, tpaidformainEntity.SaleNO);
            sqlBuilder.SetValue(tpaidformainEntity.FieldIsVirtual, tpaidformainEntity.IsVirtual);
            sqlBuilder.SetValue(tpaidformainEntity.FieldMerchantInfoID, tpaidformainEntity.MerchantInfoID);
            sqlBuilder.SetValue(tpaidformainEntity.FieldReceipt, tpaidformainEntity.Receipt);
            sqlBuilder.SetValue(tpaidformainEntity.FieldSaleCount, tpaidformainEntity.SaleCount);
            sqlBuilder.SetValue(tpaidformainEntity.FieldTicketCount, tpaidformainEntity.TicketCount);
            sqlBuilder.SetValue(tpaidformainEntity.FieldPreOrderNo, tpaidformainEntity.PreOrderNo);
            sqlBuilder.SetValue(tpaidformainEntity.FieldPayDetail, tpaidformainEntity.PayDetail);
            sqlBuilder.SetValue(tpaidformainEntity.FieldOperateID, tpaidformainEntity.OperateID);
            sqlBuilder.SetValue(tpaidformainEntity.FieldBillState, tpaidformainEntity.BillState);
            sqlBuilder.SetValue(tpaidformainEntity.FieldOut_trade_no, tpaidformainEntity.Out_trade_no);
            sqlBuilder.SetValue(tpaidformainEntity.FieldTMobileBillMainID, tpaidformainEntity.TMobileBillMainID);
            sqlBuilder.SetValue(tpaidformainEntity.FieldSalePage, tpaidformainEntity.SalePage);
            sqlBuilder.SetValue(tpaidformainEntity.FieldBillOperateID, tpaidformainEntity.BillOperateID);
            sqlBuilder.SetValue(tpaidformainEntity.FieldJobType, tpaidformainEntity.JobType);
            sqlBuilder.SetValue(tpaidformainEntity.FieldTableID, tpaidformainEntity.TableID);
        }


        /// <summary>
        /// Removes rows by primary key through the base Delete with a single key condition.
        /// </summary>
        public int Delete(int id)
        {
            return this.Delete(new KeyValuePair<string, object>[] {
				new KeyValuePair<string, object>(tpaidformainEntity.FieldId , id),
			});
        }
        #endregion

        #region 业务日志
        /// <summary>
        /// Loads the stored row by the new entity's Id, then compares the two entities property by
        /// property and joins the text BuildUpdateLog produces for each one.
        /// </summary>
        public string GetUpdateLog(tpaidformainEntity newEntity)
        {
            tpaidformainEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder stringBuilder = new StringBuilder();
            // A subclass instance passed as newEntity fails the type check, and an empty log is
            // returned. When Equals reports the two as equal, no lines are built.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Reflection covers all public properties of the entity type, and each one is
                // passed on whatever BuildUpdateLog does with unchanged values.
                PropertyInfo[] propertyInfos = typeof(tpaidformainEntity).GetProperties();
                for (int i = 0; i < propertyInfos.Length; i++)
                {
                    object oldValue = propertyInfos[i].GetValue(oldEntity, null);
                    object newValue = propertyInfos[i].GetValue(newEntity, null);
                    stringBuilder.Append(this.BuildUpdateLog(propertyInfos[i].Name, newEntity.GetPropertyName(propertyInfos[i].Name), oldValue, newValue));
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Reads only the one stored field through GetProperty instead of loading the whole row.
        /// The empty entity exists only to map the key to its display name.
        /// </summary>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tpaidformainEntity entity = new tpaidformainEntity();
            // parameter.Key is used both as the column for the stored value and as the property
            // name for the label, so it must be valid as both.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// Loads the row once and reuses it for every pair, so the number of parameters does not
        /// change the number of reads.
        /// </summary>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tpaidformainEntity entity = this.GetEntity(id);
            StringBuilder stringBuilder = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must match a public property name of the entity exactly. Otherwise
                // GetProperty returns null and the call throws here.
                object oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
                object newValue = parameter.Value;
                stringBuilder.Append(this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return stringBuilder.ToString();
        }
        #endregion
    }
}
