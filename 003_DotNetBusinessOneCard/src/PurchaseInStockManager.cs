/*
 * Stores and reads purchase-in-stock rows in one table, using the BaseManager plumbing for the
 * database helper, current user, key settings and generic queries. The constructors set the table
 * name, the key column "Id" and whether that key is an identity. Add and Update pass to AddEntity
 * and UpdateEntity. Both build SQL with SQLBuilder, share SetEntity so inserts and updates write
 * the same business columns, and then add the audit columns themselves. Reads filter on one column
 * through GetDataTable and wrap the result table in a PurchaseInStockEntity. The GetUpdateLog
 * overloads read what is stored now, so calling them after the update is saved would compare the
 * new values with themselves.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Reflection;
using DotNet.Utilities;
using System.Data.SqlClient;
using System.Data.OleDb;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// PurchaseInStockManager
    /// </summary>
    public class PurchaseInStockManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Default setup: the table name and the identity flag come from static members of
        /// PurchaseInStockEntity, and no DbHelper is assigned here.
        /// </summary>
        public PurchaseInStockManager()
        {
            CurrentTableName = PurchaseInStockEntity.TableName;
            PrimaryKey = "Id";
            Identity = PurchaseInStockEntity.keyIsIdentity;
        }
        /// <summary>
        /// Targets another table that must have the same columns, since SetEntity writes the
        /// entity's field names. It does not chain to this(), so it repeats the key settings
        /// itself.
        /// </summary>
        public PurchaseInStockManager(string tableName)
        {
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = PurchaseInStockEntity.keyIsIdentity;
        }
        /// <summary>
        /// Chains to the default constructor first, so the table name and key settings are in place
        /// before the helper is stored.
        /// </summary>
        public PurchaseInStockManager(IDbHelper dbHelper) : this()
        {
            this.DbHelper = dbHelper;
        }
        public PurchaseInStockManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }
        public PurchaseInStockManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }
        /// <summary>
        /// Chains through the helper and user constructors and then replaces the table name, so
        /// this name wins over the entity default.
        /// </summary>
        public PurchaseInStockManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }

        /// <summary>
        /// Stores the option DataTable in the base field dtOptionInfo; nothing in this class reads
        /// it.
        /// </summary>
        public PurchaseInStockManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region public string Add(PurchaseInStockEntity purchaseInStockEntity)
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="purchaseInStockEntity"></param>
        /// <returns></returns>
        public string Add(PurchaseInStockEntity purchaseInStockEntity)
        {
            return this.AddEntity(purchaseInStockEntity);
        }
        /// <summary>
        /// 创建一个表（通过是否返回主键）
        /// </summary>
        /// <param name="purchaseInStockEntity"></param>
        /// <param name="identity">主键是否是标识(对于单个主键，唯一字段，字符型的值)</param>
        /// <param name="returnId">是否返回主键</param>
        /// <returns></returns>
        public string Add(PurchaseInStockEntity purchaseInStockEntity, bool identity, bool returnId)
        {
            // Both flags stay on the manager after this call, so later Add(entity) calls reuse
            // them instead of the entity default.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(purchaseInStockEntity);
        }
        #endregion

        #region public int Update(PurchaseInStockEntity purchaseInStockEntity)
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="purchaseInStockEntity"></param>
        /// <returns></returns>
        public int Update(PurchaseInStockEntity purchaseInStockEntity)
        {
            return this.UpdateEntity(purchaseInStockEntity);
        }
        #endregion

        #region public PurchaseInStockEntity GetEntity(string id)
        /// <summary>
        /// 通过ID获取单实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PurchaseInStockEntity GetEntity(int id)
        {
            // Filters only on the Id column and hands the whole result table to the entity
            // constructor.
            PurchaseInStockEntity purchaseInStockEntity = new PurchaseInStockEntity(this.GetDataTable(new KeyValuePair<string, object>(PurchaseInStockEntity.FieldId, id)));
    	    return purchaseInStockEntity;
        }
        public PurchaseInStockEntity GetEntity(string id)
        {
            // int.Parse throws ArgumentNullException on null and FormatException on text such as
            // "12a", before any query runs.
            return this.GetEntity(int.Parse(id));
        }
        #endregion

        #region public PurchaseInStockEntity GetEntityByCode(string code)
        /// <summary>
        /// 通过Code获取单实体
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public PurchaseInStockEntity GetEntityByCode(string code)
        {
    	    // Matches the Code column by exact value; if several rows share a code, the entity
    	    // constructor receives all of them.
    	    PurchaseInStockEntity purchaseInStockEntity = new PurchaseInStockEntity(this.GetDataTable(new KeyValuePair<string, object>(PurchaseInStockEntity.FieldCode, code)));
    	    return purchaseInStockEntity;
        }
        #endregion

        #region public string AddEntity(PurchaseInStockEntity purchaseInStockEntity)
        /// <summary>
        /// 创建
        /// </summary>
        /// <param name="purchaseInStockEntity"></param>
        /// <returns></returns>
        public string AddEntity(PurchaseInStockEntity purchaseInStockEntity)
        {
            // newId is filled only when a key comes from the sequence manager or back from the
            // insert. So the return is empty for caller-supplied keys and for sequence formulas
            // evaluated inside the INSERT.
            string newId = string.Empty;
            int result = 0;
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            // A SortCode of null or 0 is replaced by the next value of a sequence named after the
            // current table; any other value is kept.
            if(purchaseInStockEntity.SortCode == null || purchaseInStockEntity.SortCode == 0)
            {
                purchaseInStockEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            sqlBuilder.BeginInsert(CurrentTableName, PurchaseInStockEntity.FieldId);
            // Non-identity keys are written exactly as the caller set them on the entity.
            if (!Identity)
            {
                sqlBuilder.SetValue(PurchaseInStockEntity.FieldId, purchaseInStockEntity.Id);
            }
            else
            {
                // This branch covers an identity key with no return requested on Oracle or SQL
                // Server. The key is computed inside the INSERT from the SEQ_<TABLE> sequence:
                // table abc gives SEQ_ABC.NEXTVAL or NEXT VALUE FOR SEQ_ABC, and the new key is
                // not read back.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(PurchaseInStockEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(PurchaseInStockEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // This branch covers an identity key with ReturnId on Oracle or SQL Server.
                    // The key is fetched before the insert so it can be returned. Trace: Id null,
                    // sequence gives "17", so Id becomes 17, column Id gets 17 and the method
                    // returns "17". If Id was already set, that value is inserted and newId stays
                    // empty. On other database types nothing is written to Id here.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (purchaseInStockEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(newId))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                newId = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // int.Parse throws if the sequence manager returns text that is not a
                            // whole number.
                            purchaseInStockEntity.Id = int.Parse(newId);
                        }
                        sqlBuilder.SetValue(PurchaseInStockEntity.FieldId, purchaseInStockEntity.Id);
                    }
                }
            }

            // SetEntity runs after the key and before the audit columns, and writes every business
            // column from the entity.
            SetEntity(sqlBuilder, purchaseInStockEntity);

            // With no UserInfo the creator and modifier columns are left out of the INSERT, but
            // both timestamps are still set.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(PurchaseInStockEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(PurchaseInStockEntity.FieldCreateBy, UserInfo.RealName);
            }
            // CreateOn and ModifiedOn are both filled by SetDBNow, so a new row starts with both
            // set the same way.
            sqlBuilder.SetDBNow(PurchaseInStockEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(PurchaseInStockEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(PurchaseInStockEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(PurchaseInStockEntity.FieldModifiedOn);
            // 返回主键
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                // On Access and MySQL with an identity key, the value EndInsert returns becomes
                // the new key and the result. On every other path it lands in result and is not
                // returned.
                newId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                result = sqlBuilder.EndInsert();
            }
            return newId;
        }
        #endregion

        #region public int UpdateEntity(PurchaseInStockEntity purchaseInStockEntity)
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="purchaseInStockEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(PurchaseInStockEntity purchaseInStockEntity)
        {
            // The plain SQLBuilder constructor is used because the key is only matched here, never
            // written.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every business column is overwritten from the entity, so fields left unset replace
            // the stored values. Load the row with GetEntity first when only some columns should
            // change.
            SetEntity(sqlBuilder, purchaseInStockEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(PurchaseInStockEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(PurchaseInStockEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(PurchaseInStockEntity.FieldModifiedOn);
            // Rows are matched on Id alone, so the entity's Id must be the stored key.
            sqlBuilder.SetWhere(PurchaseInStockEntity.FieldId, purchaseInStockEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        /// <summary>
        /// Shared by AddEntity and UpdateEntity. Id and the create/modify audit columns are not
        /// written here; each caller adds them. A new column needs one line here to be saved by
        /// both paths.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, PurchaseInStockEntity purchaseInStockEntity)
        {
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldCode, purchaseInStockEntity.Code);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldName, purchaseInStockEntity.Name);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldMainID, purchaseInStockEntity.MainID);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldKindno, purchaseInStockEntity.Kindno);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldQrCode, purchaseInStockEntity.QrCode);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldOperType, purchaseInStockEntity.OperType);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldGongYingID, purchaseInStockEntity.GongYingID);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldShopID, purchaseInStockEntity.ShopID);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldShopAmount1, purchaseInStockEntity.ShopAmount1);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldShopAmount2, purchaseInStockEntity.ShopAmount2);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldCanKuID, purchaseInStockEntity.CanKuID);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldCanKuAmount1, purchaseInStockEntity.CanKuAmount1);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldCanKuAmount2, purchaseInStockEntity.CanKuAmount2);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldAmount2, purchaseInStockEntity.Amount2);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldUnit, purchaseInStockEntity.Unit);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldBuyPrice, purchaseInStockEntity.BuyPrice);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldAmount, purchaseInStockEntity.Amount);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldPaymoney, purchaseInStockEntity.Paymoney);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldUnit2, purchaseInStockEntity.Unit2);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldOperator, purchaseInStockEntity.Operator);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldOperateDT, purchaseInStockEntity.OperateDT);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldProduceDT, purchaseInStockEntity.ProduceDT);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldProValidDT, purchaseInStockEntity.ProValidDT);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldProName, purchaseInStockEntity.ProName);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldProArea, purchaseInStockEntity.ProArea);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldProCompany, purchaseInStockEntity.ProCompany);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldPiCi, purchaseInStockEntity.PiCi);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldDescription, purchaseInStockEntity.Description);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldEnabled, purchaseInStockEntity.Enabled);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldDeletionStateCode, purchaseInStockEntity.DeletionStateCode);
            sqlBuilder.SetValue(PurchaseInStockEntity.FieldSortCode, purchaseInStockEntity.SortCode);
        }
        #endregion

        #region public int Delete(int id)
        /// <summary>
        /// 删除数据记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Passes to the base key-value Delete with the Id column as the only condition.
            return this.Delete(new KeyValuePair<string, object>(PurchaseInStockEntity.FieldId, id));
        }
        #endregion

        #region 日志记录
        public string GetUpdateLog(PurchaseInStockEntity newEntity)
        {
            // Reads the stored row by the new entity's Id. A null Id becomes empty text, which
            // int.Parse in GetEntity rejects.
            PurchaseInStockEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strUpdateLog = new StringBuilder();
            // Properties are compared only when both objects have the same runtime type and Equals
            // reports a difference; otherwise the log is empty.
            if (oldEntity.GetType() == newEntity.GetType() && !(oldEntity.Equals(newEntity)))
            {
                // Every public property goes through BuildUpdateLog, changed or not, and its text
                // is appended in reflection order.
                PropertyInfo[] infos = typeof(PurchaseInStockEntity).GetProperties();
                for (int i = 0; i < infos.Length; i++)
                {
                    object oldValue = infos[i].GetValue(oldEntity, null);
                    object newValue = infos[i].GetValue(newEntity, null);
                    strUpdateLog.Append(BuildUpdateLog(infos[i].Name, newEntity.GetPropertyName(infos[i].Name), oldValue, newValue));
                }
            }
            return strUpdateLog.ToString();
        }
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            PurchaseInStockEntity purchaseInStockEntity = new PurchaseInStockEntity();
            // The old value comes from the base GetProperty lookup by id and column key. The blank
            // entity only maps the key to its display name.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, purchaseInStockEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            PurchaseInStockEntity oldEntity = GetEntity(id);
            StringBuilder strUpdateLog = new StringBuilder();
            object oldValue;
            object newValue;
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must exactly name a public property of the entity. Otherwise
                // Type.GetProperty returns null and the GetValue call throws
                // NullReferenceException.
                oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                newValue = parameter.Value;
                strUpdateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return strUpdateLog.ToString();
        }
        #endregion
    }
}
