/*
 * Handles the stored rows of purchase inbound-stock headers. Add/AddEntity build an INSERT through
 * SQLBuilder, UpdateEntity builds an UPDATE keyed on Id, and Delete and GetEntity work by the same
 * key through the inherited BaseManager helpers. The Identity and ReturnId flags, together with
 * the database type, decide how a new integer Id is produced: taken from the entity, generated by
 * an Oracle or SQL Server sequence inside the statement, fetched first from BaseSequenceManager,
 * or returned by the database for MySQL and Access. SetEntity supplies the business columns to
 * both writes, and the GetUpdateLog overloads pair stored values with new ones for BuildUpdateLog.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// PurchaseInStockMain
    /// 采购入库单
    /// </summary>
    public partial class PurchaseInStockMainManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Base setup that the DbHelper and user-info constructors chain into. Identity comes from
        /// the entity's keyIsIdentity flag and drives the key branches in AddEntity.
        /// </summary>
        public PurchaseInStockMainManager()
        {
            base.CurrentTableName = PurchaseInStockMainEntity.TableName;
            this.PrimaryKey       = "Id";
            this.Identity         = PurchaseInStockMainEntity.keyIsIdentity;
        }
        /// <summary>
        /// Same setup as the parameterless constructor, but against a caller-named table; DbHelper
        /// and UserInfo stay unset.
        /// </summary>
        public PurchaseInStockMainManager(string tableName)
        {
            base.CurrentTableName = tableName;
            this.PrimaryKey       = "Id";
            this.Identity         = PurchaseInStockMainEntity.keyIsIdentity;
        }
        public PurchaseInStockMainManager(IDbHelper dbHelper) : this()
        {
            base.DbHelper         = dbHelper;
        }
        public PurchaseInStockMainManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo         = userInfo;
        }
        /// <summary>
        /// Chains through the DbHelper constructor, so the table, key and identity defaults are set
        /// before the user is stored.
        /// </summary>
        public PurchaseInStockMainManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo         = userInfo;
        }
        /// <summary>
        /// Runs after the chain, so the given table replaces the default. It is also the name used
        /// to build the SEQ_ sequence name in AddEntity.
        /// </summary>
        public PurchaseInStockMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName):this(dbHelper, userInfo)
        {
            base.CurrentTableName = tableName;
        }
        /// <summary>
        /// Same chain as the two-argument constructor, then keeps the supplied option table in the
        /// inherited dtOptionInfo field.
        /// </summary>
        public PurchaseInStockMainManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo     = dtOptionInfo;
        }
        #endregion

        #region 插入 AddEntity
        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="purchaseInStockMainEntity">数据实体类。</param>
        /// <returns></returns>
        public string Add(PurchaseInStockMainEntity purchaseInStockMainEntity)
        {
            return AddEntity(purchaseInStockMainEntity);
        }
        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="purchaseInStockMainEntity">数据实体类。</param>
        /// <param name="identity">主键是否自增（Oracle不支持主键自增，需要通过序列手动实现）。</param>
        /// <param name="returnId">是否返回自增主键（有identity是true, 没identity是false）。</param>
        /// <returns></returns>
        public string Add(PurchaseInStockMainEntity purchaseInStockMainEntity, bool identity, bool returnId)
        {
            // AddEntity uses these flags exactly as given. For example, identity true with
            // returnId false on Oracle makes the database fill Id from a sequence.
            this.Identity         = identity;
            this.ReturnId         = returnId;
            return AddEntity(purchaseInStockMainEntity);
        }
        #endregion

        #region 更新 Update
        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="purchaseInStockMainEntity">数据实体类。</param>
        /// <returns></returns>
        public int Update(PurchaseInStockMainEntity purchaseInStockMainEntity)
        {
            return UpdateEntity(purchaseInStockMainEntity);
        }
        #endregion

        #region public PurchaseInStockMainEntity GetEntity(string id)

        /// <summary>
        /// 取得采购入库单公开的数据实体。
        /// </summary>
        /// <param name="id">记录的主键。</param>
        /// <returns>采购入库单公开的数据实体。</returns>
        public PurchaseInStockMainEntity GetEntity(string id)
        {
            // The string key must parse as an int. Null throws ArgumentNullException and
            // non-numeric text throws FormatException, both before any query runs.
            return GetEntity(int.Parse(id));
        }
        /// <summary>
        /// 取得采购入库单公开的数据实体。
        /// </summary>
        /// <param name="id">记录的主键。</param>
        /// <returns>采购入库单公开的数据实体。</returns>
        public PurchaseInStockMainEntity GetEntity(int id)
        {
            PurchaseInStockMainEntity entity = new PurchaseInStockMainEntity(GetDataTable(new KeyValuePair<string, object>(PurchaseInStockMainEntity.FieldId, id)));
            return entity;
        }
        /// <summary>
        /// 取得采购入库单公开的数据实体。
        /// </summary>
        /// <param name="code">记录的编码。</param>
        /// <returns>采购入库单公开的数据实体。</returns>
        public PurchaseInStockMainEntity GetEntityByCode(string code)
        {
            PurchaseInStockMainEntity entity = new PurchaseInStockMainEntity(GetDataTable(new KeyValuePair<string, object>(PurchaseInStockMainEntity.FieldCode, code)));
            return entity;
        }
        #endregion

        #region public string AddEntity(PurchaseInStockMainEntity purchaseInStockMainEntity)
        /// <summary>
        /// 增加采购入库单。
        /// </summary>
        /// <param name="purchaseInStockMainEntity">采购入库单的数据实体。</param>
        /// <returns>返回主键。</returns>
        public string AddEntity(PurchaseInStockMainEntity purchaseInStockMainEntity)
        {
            // This is the key the method returns. It stays empty unless the manual sequence path
            // below generates one or MySQL/Access return the new identity, so a caller-set Id or
            // an in-statement sequence yields an empty string.
            string id             = string.Empty;
            // A null or zero SortCode takes the next value of a sequence named after the current
            // table. Any nonzero value is kept.
            if (purchaseInStockMainEntity.SortCode == null || (purchaseInStockMainEntity.SortCode != null && purchaseInStockMainEntity.SortCode == 0))
            {
                purchaseInStockMainEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, PurchaseInStockMainEntity.FieldId);
            // Without identity, the entity's own Id is written as it is, null included.
            if (this.Identity == false)
            {
                sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldId, purchaseInStockMainEntity.Id);
            }
            else
            {
                #region 自增主键
                // With ReturnId false, Oracle and SQL Server fill Id inside the INSERT from a
                // sequence named SEQ_ plus the upper-cased table name. For a table named orders,
                // Oracle gets SEQ_ORDERS.NEXTVAL and SQL Server gets NEXT VALUE FOR SEQ_ORDERS.
                if (this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    //用序列处理
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(PurchaseInStockMainEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(PurchaseInStockMainEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    #region 手动处理自增主键返回自增主键
                    // Identity is already true here, so this block runs only for Oracle or SQL
                    // Server with ReturnId true. Other database types leave Id to the database,
                    // and for MySQL and Access that value comes back from EndInsert below.
                    if (this.Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        //用序列处理
                        if (purchaseInStockMainEntity.Id == null)
                        {
                            //只有在没有赋值时，才获取自增值。
                            if (string.IsNullOrEmpty(id))
                            {
                                //手动处理自增值
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                // A null Id is filled from BaseSequenceManager before the INSERT,
                                // so the key is known in advance and becomes the returned id. An
                                // Id that is already set is written unchanged and id stays empty.
                                id                     = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // The sequence value must be numeric text, because it is parsed into
                            // the integer Id.
                            purchaseInStockMainEntity.Id = int.Parse(id);
                        }
                        sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldId, purchaseInStockMainEntity.Id);
                    }
                    #endregion
                }
                #endregion
            }

            // Business columns go first, then the audit columns. Creator and modifier come from
            // UserInfo only when a user was supplied, while both timestamps always use the
            // database clock.
            SetEntity(sqlBuilder, purchaseInStockMainEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(PurchaseInStockMainEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldModifiedBy, this.UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(PurchaseInStockMainEntity.FieldModifiedOn);
            // MySQL and Access with Identity true return the new key from EndInsert. Every other
            // case still calls EndInsert, which is what executes the INSERT, and returns id as
            // prepared above.
            if (this.Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.MySql || this.DbHelper.CurrentDbType == CurrentDbType.Access))//如果是自增的，需要返回主键
            {
                id                 = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();//这一步也要执行，要不不会插入记录的
            }

            return id;
        }
        #endregion

        #region public int UpdateEntity(PurchaseInStockMainEntity purchaseInStockMainEntity)
        /// <summary>
        /// 修改采购入库单。
        /// </summary>
        /// <param name="purchaseInStockMainEntity">采购入库单的数据实体。</param>
        /// <returns>收影响的行数。</returns>
        public int UpdateEntity(PurchaseInStockMainEntity purchaseInStockMainEntity)
        {
            // The update writes the business columns plus the modifier and modified time, never
            // the creator fields, and matches the row only by its integer Id.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            SetEntity(sqlBuilder, purchaseInStockMainEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(PurchaseInStockMainEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(PurchaseInStockMainEntity.FieldId, purchaseInStockMainEntity.Id);
            // Returns the affected-row count reported by EndUpdate.
            return sqlBuilder.EndUpdate();
        }
        /// <summary>
        /// Single list of business columns shared by insert and update, so a new column must be
        /// added here to be saved by both. Id and the audit columns are set by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, PurchaseInStockMainEntity purchaseInStockMainEntity)
        {
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldCode, purchaseInStockMainEntity.Code);
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldName, purchaseInStockMainEntity.Name);
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldOperType, purchaseInStockMainEntity.OperType);
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldOperateDT, purchaseInStockMainEntity.OperateDT);
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldOperator, purchaseInStockMainEntity.Operator);
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldGongYingID, purchaseInStockMainEntity.GongYingID);
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldCanKuID, purchaseInStockMainEntity.CanKuID);
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldShopID, purchaseInStockMainEntity.ShopID);
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldPayMoney1, purchaseInStockMainEntity.PayMoney1);
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldPayMoney2, purchaseInStockMainEntity.PayMoney2);
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldDescription, purchaseInStockMainEntity.Description);
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldEnabled, purchaseInStockMainEntity.Enabled);
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldDeletionStateCode, purchaseInStockMainEntity.DeletionStateCode);
            sqlBuilder.SetValue(PurchaseInStockMainEntity.FieldSortCode, purchaseInStockMainEntity.SortCode);
        }
        #endregion
        #region public int Delete(int id)
        /// <summary>
        /// 根据记录主键删除采购入库单。
        /// </summary>
        /// <param name="id">记录的主键。</param>
        /// <returns>收影响的行数。</returns>
        public int Delete(int id)
        {
            // Deletes by the integer Id through the inherited key/value Delete and returns its
            // count.
            return Delete(new KeyValuePair<string, object>(PurchaseInStockMainEntity.FieldId, id));
        }
        #endregion

        #region public string GetUpdateLog(PurchaseInStockMainEntity newEntity)
        /// <summary>
        /// 取得记录修改的日志。
        /// </summary>
        /// <param name="newEntity">数据实体。</param>
        /// <returns>返回记录修改的日志。</returns>
        public string GetUpdateLog(PurchaseInStockMainEntity newEntity)
        {
            // A null Id becomes an empty string, which int.Parse in GetEntity rejects with
            // FormatException. Otherwise the stored row is reloaded, and when the types match and
            // Equals reports a difference, one BuildUpdateLog fragment is appended for each public
            // property.
            PurchaseInStockMainEntity old       = GetEntity(newEntity.Id.ToString());
            StringBuilder sb                 = new StringBuilder();
            if (old.GetType() == newEntity.GetType() && !old.Equals(newEntity))
            {
                PropertyInfo[] properties    = typeof(PurchaseInStockMainEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue            = properties[i].GetValue(old, null);
                    object newValue            = properties[i].GetValue(newEntity, null);
                    sb.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 取得记录修改的日志。
        /// </summary>
        /// <param name="id">表主键。</param>
        /// <param name="parameter">要修改属性及值。</param>
        /// <returns>返回记录修改的日志。</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // The empty entity is used only to look up the display name of the key. The old value
            // is read from the stored row by GetProperty, using the same key.
            PurchaseInStockMainEntity purchaseInStockMainEntity   = new PurchaseInStockMainEntity();
            object oldValue                               = GetProperty(id, parameter.Key);
            object newValue                               = parameter.Value;

            return BuildUpdateLog(parameter.Key, purchaseInStockMainEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 取得记录修改的日志。
        /// </summary>
        /// <param name="id">表主键。</param>
        /// <param name="parameters">要修改属性及值。</param>
        /// <returns>返回记录修改的日志。</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the row through the string GetEntity, so id must be integer text.
            PurchaseInStockMainEntity old = GetEntity(id);
            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be a public property name of the entity. If it is not, GetProperty
                // returns null and the GetValue call throws.
                object oldValue = old.GetType().GetProperty(parameter.Key).GetValue(old, null);
                object newValue = parameter.Value;

                sb.Append(BuildUpdateLog(parameter.Key, old.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return sb.ToString();
        }
        #endregion
    }
}
