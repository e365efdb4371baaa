/*
 * Maps CateringDetailEntity objects to rows of one table through the BaseManager data-access base
 * class. The constructors set the table name, helper, user and option table, and the public Add,
 * Update, GetEntity, GetEntityByCode and Delete methods go through AddEntity, UpdateEntity or
 * inherited queries. AddEntity and UpdateEntity build SQL with an SQLBuilder, share the private
 * SetEntity for business columns (including DiscountMoney2), and then add audit columns from
 * UserInfo with SetDBNow timestamps. Settings such as Identity, ReturnId and UserInfo stay on the
 * instance between calls. The GetUpdateLog overloads pair stored values with new ones and
 * concatenate the BuildUpdateLog strings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// CateringDetailEntity业务类
    /// </summary>
    public class CateringDetailManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 初始化CateringDetailManager类的新实例。
        /// </summary>
        public CateringDetailManager()
        {
            // 表名
            this.CurrentTableName = CateringDetailEntity.TableName;

            // 主健
            this.PrimaryKey = "Id";

            // 主键是不是自动增长
            this.Identity = CateringDetailEntity.keyIsIdentity;
        }

        /// <summary>
        /// 初始化CateringDetailManager类的新实例。
        /// </summary>
        public CateringDetailManager(string tableName)
        {
            // 表名
            this.CurrentTableName = tableName;

            // 主健
            this.PrimaryKey = "Id";

            // 主键是不是自动增长
            this.Identity = CateringDetailEntity.keyIsIdentity;
        }

        /// <summary>
        /// 初始化CateringDetailManager类的新实例。
        /// </summary>
        public CateringDetailManager(IDbHelper dbHelper)
            : this()
        {
            // Runs the parameterless constructor first, so the default table, the Id key and the
            // Identity flag are set before the helper is stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 初始化CateringDetailManager类的新实例。
        /// </summary>
        public CateringDetailManager(BaseUserInfo userInfo)
            : this()
        {
            // Keeps the user whose Id and RealName later fill the creator and modifier columns on
            // insert and update.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 初始化CateringDetailManager类的新实例。
        /// </summary>
        public CateringDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Chains through this() and this(dbHelper), so defaults and helper are in place before
            // the user is stored.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 初始化CateringDetailManager类的新实例。
        /// </summary>
        public CateringDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Set after the chain has assigned the default table name, so this name wins while
            // PrimaryKey and Identity stay as the defaults.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 初始化CateringDetailManager类的新实例。
        /// </summary>
        public CateringDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored in the inherited dtOptionInfo field after helper and user are set.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 新适用于WebService的添加记录方法
        /// </summary>
        /// <param name="cateringDetailEntity">要添加的实体数据.</param>
        /// <returns>返回编号</returns>
        public string Add(CateringDetailEntity cateringDetailEntity)
        {
            // Returns AddEntity's key: the entity's own Id when present, otherwise a GUID that
            // AddEntity also writes back onto the entity.
            return this.AddEntity(cateringDetailEntity);
        }

        /// <summary>
        /// 新适用于WebService的添加记录方法
        /// </summary>
        /// <param name="cateringDetailEntity">要添加的实体数据.</param>
        /// <param name="identity">是不是自动增长</param>
        /// <param name="returnId">是不是返回编号</param>
        /// <returns>返回编号</returns>
        public string Add(CateringDetailEntity cateringDetailEntity, bool identity, bool returnId)
        {
            // These flags remain on the instance for later calls; AddEntity sets Identity back to
            // false before any branch reads it, and only ReturnId goes on into the SQLBuilder
            // unchanged.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(cateringDetailEntity);
        }

        /// <summary>
        /// 新适用于WebService的修改记录方法
        /// </summary>
        /// <param name="cateringDetailEntity">要修改的实体数据.</param>
        /// <returns>影响的行数</returns>
        public int Update(CateringDetailEntity cateringDetailEntity)
        {
            // Returns UpdateEntity's affected-row count, where 0 means no row had the entity's Id.
            return this.UpdateEntity(cateringDetailEntity);
        }

        /// <summary>
        /// 获取对象,读取所有字段
        /// </summary>
        /// <param name="id">标识.</param>
        /// <returns>CateringDetailEntity实体</returns>
        public CateringDetailEntity GetEntity(string id)
        {
            // Filters on the Id column; the entity's constructor reads its values from the
            // returned DataTable.
            KeyValuePair<string, object> parameter = new KeyValuePair<string, object>(CateringDetailEntity.FieldId, id);
            CateringDetailEntity cateringDetailEntity = new CateringDetailEntity(this.GetDataTable(parameter));
            return cateringDetailEntity;
        }

        /// <summary>
        /// 读取实体数据
        /// </summary>
        /// <param name="code">代码.</param>
        /// <returns>CateringDetailEntity实体</returns>
        public CateringDetailEntity GetEntityByCode(string code)
        {
            // Uses the Code column as the filter instead of Id, otherwise building the entity the
            // same way GetEntity does.
            KeyValuePair<string, object> parameter = new KeyValuePair<string, object>(CateringDetailEntity.FieldCode, code);
            CateringDetailEntity cateringDetailEntity = new CateringDetailEntity(this.GetDataTable(parameter));
            return cateringDetailEntity;
        }

        /// <summary>
        /// 添加一条新记录
        /// </summary>
        /// <param name="cateringDetailEntity">实体.</param>
        /// <returns>返回编号</returns>
        public string AddEntity(CateringDetailEntity cateringDetailEntity)
        {
            // 定义主健
            string id = string.Empty;
            // Identity is false from here on, so every call takes the non-identity branch below
            // and writes an explicit key, no matter what Identity was before.
            this.Identity = false;

            // 排序码
            if (cateringDetailEntity.SortCode == null || cateringDetailEntity.SortCode == 0)
            {
                // A null or 0 sort code becomes BaseClass.GetSequence for the current table; a
                // caller-supplied value such as 12 is left alone.
                cateringDetailEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // id starts as the caller's key when one is present and is returned unless a GUID
            // replaces it below.
            if (cateringDetailEntity.Id != null)
            {
                id = cateringDetailEntity.Id.ToString();
            }

            // The builder gets Identity, false at this point, and ReturnId; the insert targets the
            // current table with Id as the key column.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, CateringDetailEntity.FieldId);

            // 非自动增长
            if (!this.Identity)
            {
                // A null or empty Id is replaced by BaseBusinessLogic.NewGuid, and the new value
                // is copied to both id and the entity so the caller can read the inserted key.
                if (string.IsNullOrEmpty(cateringDetailEntity.Id))
                {
                    id = BaseBusinessLogic.NewGuid();
                    cateringDetailEntity.Id = id;
                }

                // The Id column is written here from either the caller's Id or the fresh GUID.
                sqlBuilder.SetValue(CateringDetailEntity.FieldId, cateringDetailEntity.Id);
            }
            else
            {
                // Oracle自动增长
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(CateringDetailEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }

                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(CateringDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // ORACLE自动增长，序列模拟
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (string.IsNullOrEmpty(cateringDetailEntity.Id))
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            cateringDetailEntity.Id = id;
                        }

                        sqlBuilder.SetValue(CateringDetailEntity.FieldId, cateringDetailEntity.Id);
                    }
                }
            }

            // Writes the business columns shared with UpdateEntity, before audit columns are
            // appended.
            this.SetEntity(sqlBuilder, cateringDetailEntity);

            // Creator columns are included only when UserInfo is attached.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CateringDetailEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CateringDetailEntity.FieldCreateBy, this.UserInfo.RealName);
            }

            // CreateOn is stamped on every insert, with or without a user.
            sqlBuilder.SetDBNow(CateringDetailEntity.FieldCreateOn);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CateringDetailEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CateringDetailEntity.FieldModifiedBy, this.UserInfo.RealName);
            }

            // ModifiedOn is stamped at insert as well, so a new row's two timestamps both describe
            // its creation.
            sqlBuilder.SetDBNow(CateringDetailEntity.FieldModifiedOn);

            // SqlServer自动增长
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            // Returns the key that was inserted: the caller's non-empty Id or the generated GUID.
            return id;
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="cateringDetailEntity">实体.</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(CateringDetailEntity cateringDetailEntity)
        {
            // No identity or return-id settings are passed, since an update does not produce a
            // key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);

            sqlBuilder.BeginUpdate(this.CurrentTableName);

            // Every business column is written, so fields the caller left unset on the entity
            // overwrite the stored values with the entity's current ones.
            this.SetEntity(sqlBuilder, cateringDetailEntity);

            // Only the modifier columns change here; creator columns and CreateOn are left as
            // stored.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CateringDetailEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CateringDetailEntity.FieldModifiedBy, this.UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(CateringDetailEntity.FieldModifiedOn);
            // The row is chosen by the entity's Id alone, so that Id must name an existing row for
            // the update to affect anything.
            sqlBuilder.SetWhere(CateringDetailEntity.FieldId, cateringDetailEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        #region private void SetEntity(SQLBuilder sqlBuilder, CateringDetailEntity cateringDetailEntity)
        /// <summary>
        /// 设置实体数据
        /// </summary>
        /// <param name="cateringDetailEntity">扩展属性实体.</param>
        private void SetEntity(SQLBuilder sqlBuilder, CateringDetailEntity cateringDetailEntity)
        {
            // Both AddEntity and UpdateEntity depend on this column list, so a new entity column
            // takes part in neither statement until it is set here.
            sqlBuilder.SetValue(CateringDetailEntity.FieldCode, cateringDetailEntity.Code);
            sqlBuilder.SetValue(CateringDetailEntity.FieldName, cateringDetailEntity.Name);

            sqlBuilder.SetValue(CateringDetailEntity.FieldMainBill, cateringDetailEntity.MainBill);
            sqlBuilder.SetValue(CateringDetailEntity.FieldTableID, cateringDetailEntity.TableID);
            sqlBuilder.SetValue(CateringDetailEntity.FieldTicketno, cateringDetailEntity.Ticketno);
            sqlBuilder.SetValue(CateringDetailEntity.FieldPrice, cateringDetailEntity.Price);
            sqlBuilder.SetValue(CateringDetailEntity.FieldSaleCount, cateringDetailEntity.SaleCount);
            sqlBuilder.SetValue(CateringDetailEntity.FieldSaleType, cateringDetailEntity.SaleType);
            sqlBuilder.SetValue(CateringDetailEntity.FieldOrderTime, cateringDetailEntity.OrderTime);
            sqlBuilder.SetValue(CateringDetailEntity.FieldBillState, cateringDetailEntity.BillState);
            sqlBuilder.SetValue(CateringDetailEntity.FieldWillMoney, cateringDetailEntity.WillMoney);
            sqlBuilder.SetValue(CateringDetailEntity.FieldFreeMoney, cateringDetailEntity.FreeMoney);
            sqlBuilder.SetValue(CateringDetailEntity.FieldDiscountMoney, cateringDetailEntity.DiscountMoney);
            // DiscountMoney2 is written alongside DiscountMoney as a separate column.
            sqlBuilder.SetValue(CateringDetailEntity.FieldDiscountMoney2, cateringDetailEntity.DiscountMoney2);
            sqlBuilder.SetValue(CateringDetailEntity.FieldRecMoney, cateringDetailEntity.RecMoney);
            sqlBuilder.SetValue(CateringDetailEntity.FieldDiscount, cateringDetailEntity.Discount);
            sqlBuilder.SetValue(CateringDetailEntity.FieldOrderno, cateringDetailEntity.Orderno);
            sqlBuilder.SetValue(CateringDetailEntity.FieldBackOrderno, cateringDetailEntity.BackOrderno);
            sqlBuilder.SetValue(CateringDetailEntity.FieldSate, cateringDetailEntity.Sate);
            sqlBuilder.SetValue(CateringDetailEntity.FieldCancelReason, cateringDetailEntity.CancelReason);
            //商户编号
            sqlBuilder.SetValue(CateringDetailEntity.FieldShopID, cateringDetailEntity.ShopID);

            sqlBuilder.SetValue(CateringDetailEntity.FieldDescription, cateringDetailEntity.Description);

            sqlBuilder.SetValue(CateringDetailEntity.FieldEnabled, cateringDetailEntity.Enabled);
            sqlBuilder.SetValue(CateringDetailEntity.FieldDeletionStateCode, cateringDetailEntity.DeletionStateCode);
            // On insert, SortCode may already carry the sequence value AddEntity substituted for
            // null or 0.
            sqlBuilder.SetValue(CateringDetailEntity.FieldSortCode, cateringDetailEntity.SortCode);
        }

        #endregion

        /// <summary>
        /// 根据编号删除对象 物理删除
        /// </summary>
        /// <param name="id">标识.</param>
        /// <returns>影响的行数</returns>
        public int Delete(string id)
        {
            // Hands an Id filter to the inherited Delete overload and returns its affected-row
            // count.
            KeyValuePair<string, object> parameter = new KeyValuePair<string, object>(CateringDetailEntity.FieldId, id);
            return this.Delete(parameter);
        }

        /// <summary>
        /// 设置要保存到日志中的属性
        /// </summary>
        /// <param name="newEntity">新实体数据.</param>
        /// <returns>要保存到日志中的字符串</returns>
        public string GetUpdateLog(CateringDetailEntity newEntity)
        {
            // Loads the stored row by the new entity's Id, which must not be null, since ToString
            // on a null string throws a NullReferenceException.
            CateringDetailEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // Reflection yields every public property of CateringDetailEntity, and each one is
            // compared.
            PropertyInfo[] propertyInfos = typeof(CateringDetailEntity).GetProperties();
            // The loop runs only when both objects share a runtime type and Equals says they
            // differ; otherwise the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                for (int i = 0; i < propertyInfos.Length; i++)
                {
                    object oldValue = propertyInfos[i].GetValue(oldEntity, null);
                    object newValue = propertyInfos[i].GetValue(newEntity, null);
                    // Appends BuildUpdateLog's output per property, passing the property name, its
                    // display name, and old and new values, in reflection order.
                    updateLog.Append(this.BuildUpdateLog(propertyInfos[i].Name, newEntity.GetPropertyName(propertyInfos[i].Name), oldValue, newValue));
                }
            }

            return updateLog.ToString();
        }

        /// <summary>
        /// 设置要保存到日志中的属性
        /// </summary>
        /// <param name="id">编号.</param>
        /// <param name="parameter">键值对.</param>
        /// <returns>要保存到日志中的字符串</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            CateringDetailEntity cateringDetailEntity = new CateringDetailEntity();
            // Only the requested stored column is read via GetProperty(id, key); the blank entity
            // above is used just to get the display name of the key.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, cateringDetailEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 设置要保存到日志中的属性
        /// </summary>
        /// <param name="id">编号.</param>
        /// <param name="parameters">键值对.</param>
        /// <returns>要保存到日志中的字符串</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One database read serves all parameters, since every old value is taken from this
            // loaded entity.
            CateringDetailEntity dalEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be an exact, case-sensitive public property name of the entity; an
                // unknown key makes GetProperty return null, and the GetValue call then throws a
                // NullReferenceException.
                object oldValue = dalEntity.GetType().GetProperty(parameter.Key).GetValue(dalEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, dalEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }

            // With an empty parameters list the loop adds nothing and an empty string is returned.
            return updateLog.ToString();
        }
    }
}
