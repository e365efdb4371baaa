/*
 * Maps CateringDetailBackEntity objects to rows of one table through the BaseManager data-access
 * base class. The constructors choose the table name, database helper, user and option table. Add,
 * Update, GetEntity, GetEntityByCode and Delete then go through AddEntity, UpdateEntity or the
 * inherited query methods. AddEntity and UpdateEntity both build SQL with an SQLBuilder, call the
 * private SetEntity to write the same business columns, and then add audit columns from UserInfo
 * plus SetDBNow timestamps. CurrentTableName, Identity, ReturnId and UserInfo live on the
 * instance, so a value set by one call stays in place for the next call on the same manager. The
 * GetUpdateLog overloads pair stored values with new ones and join the strings that BuildUpdateLog
 * returns.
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
    /// CateringDetailBackEntity业务类
    /// </summary>
    public class CateringDetailBackManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 初始化CateringDetailBackManager类的新实例。
        /// </summary>
        public CateringDetailBackManager()
        {
            // 表名
            this.CurrentTableName = CateringDetailBackEntity.TableName;

            // 主健
            this.PrimaryKey = "Id";

            // 主键是不是自动增长
            this.Identity = CateringDetailBackEntity.keyIsIdentity;
        }

        /// <summary>
        /// 初始化CateringDetailBackManager类的新实例。
        /// </summary>
        public CateringDetailBackManager(string tableName)
        {
            // 表名
            this.CurrentTableName = tableName;

            // 主健
            this.PrimaryKey = "Id";

            // 主键是不是自动增长
            this.Identity = CateringDetailBackEntity.keyIsIdentity;
        }

        /// <summary>
        /// 初始化CateringDetailBackManager类的新实例。
        /// </summary>
        public CateringDetailBackManager(IDbHelper dbHelper)
            : this()
        {
            // Chains to the parameterless constructor first, so the default table name, the Id
            // primary key and the Identity flag are already set when the helper is stored.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 初始化CateringDetailBackManager类的新实例。
        /// </summary>
        public CateringDetailBackManager(BaseUserInfo userInfo)
            : this()
        {
            // Runs the parameterless constructor, then keeps the user whose Id and RealName
            // AddEntity and UpdateEntity write into the creator and modifier columns.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 初始化CateringDetailBackManager类的新实例。
        /// </summary>
        public CateringDetailBackManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // The chain runs this(), then this(dbHelper), then stores the user, so the instance
            // ends with the default table settings, the helper and the user.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 初始化CateringDetailBackManager类的新实例。
        /// </summary>
        public CateringDetailBackManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Assigned after the chained constructors have set the default table name, so the name
            // passed here replaces it while PrimaryKey and Identity keep their defaults.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 初始化CateringDetailBackManager类的新实例。
        /// </summary>
        public CateringDetailBackManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Kept in the inherited dtOptionInfo field once the helper and user have been set by
            // the chained constructors.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 新适用于WebService的添加记录方法
        /// </summary>
        /// <param name="cateringDetailBackEntity">要添加的实体数据.</param>
        /// <returns>返回编号</returns>
        public string Add(CateringDetailBackEntity cateringDetailBackEntity)
        {
            // Forwards to AddEntity, so the returned string is the key AddEntity settles on: the
            // entity's own Id when it is set, otherwise a new GUID that is also written back into
            // the entity.
            return this.AddEntity(cateringDetailBackEntity);
        }

        /// <summary>
        /// 新适用于WebService的添加记录方法
        /// </summary>
        /// <param name="cateringDetailBackEntity">要添加的实体数据.</param>
        /// <param name="identity">是不是自动增长</param>
        /// <param name="returnId">是不是返回编号</param>
        /// <returns>返回编号</returns>
        public string Add(CateringDetailBackEntity cateringDetailBackEntity, bool identity, bool returnId)
        {
            // Both flags are stored on the instance and stay set for later calls on this manager;
            // AddEntity sets Identity back to false before reading it, while ReturnId is handed on
            // to the SQLBuilder.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(cateringDetailBackEntity);
        }

        /// <summary>
        /// 新适用于WebService的修改记录方法
        /// </summary>
        /// <param name="cateringDetailBackEntity">要修改的实体数据.</param>
        /// <returns>影响的行数</returns>
        public int Update(CateringDetailBackEntity cateringDetailBackEntity)
        {
            // Returns UpdateEntity's affected-row count, so 0 means no stored row carried the
            // entity's Id.
            return this.UpdateEntity(cateringDetailBackEntity);
        }

        /// <summary>
        /// 获取对象,读取所有字段
        /// </summary>
        /// <param name="id">标识.</param>
        /// <returns>CateringDetailBackEntity实体</returns>
        public CateringDetailBackEntity GetEntity(string id)
        {
            // Filters on the Id column only; the entity's constructor fills its properties from
            // the DataTable that GetDataTable returns.
            KeyValuePair<string, object> parameter = new KeyValuePair<string, object>(CateringDetailBackEntity.FieldId, id);
            CateringDetailBackEntity cateringDetailBackEntity = new CateringDetailBackEntity(this.GetDataTable(parameter));
            return cateringDetailBackEntity;
        }

        /// <summary>
        /// 读取实体数据
        /// </summary>
        /// <param name="code">代码.</param>
        /// <returns>CateringDetailBackEntity实体</returns>
        public CateringDetailBackEntity GetEntityByCode(string code)
        {
            // Same lookup shape as GetEntity, but the filter is on the Code column, so the row is
            // chosen by its code value instead of its key.
            KeyValuePair<string, object> parameter = new KeyValuePair<string, object>(CateringDetailBackEntity.FieldCode, code);
            CateringDetailBackEntity cateringDetailBackEntity = new CateringDetailBackEntity(this.GetDataTable(parameter));
            return cateringDetailBackEntity;
        }

        /// <summary>
        /// 添加一条新记录
        /// </summary>
        /// <param name="cateringDetailBackEntity">实体.</param>
        /// <returns>返回编号</returns>
        public string AddEntity(CateringDetailBackEntity cateringDetailBackEntity)
        {
            // 定义主健
            string id = string.Empty;
            // Identity is set to false before anything reads it, so on every call the non-identity
            // branch below runs and the key is written explicitly, whatever Identity a constructor
            // or Add(entity, identity, returnId) left behind.
            this.Identity = false;

            // 排序码
            if (cateringDetailBackEntity.SortCode == null || cateringDetailBackEntity.SortCode == 0)
            {
                // A null or 0 sort code is replaced by BaseClass.GetSequence for the current
                // table; any other value, for example 5, is kept as the caller gave it.
                cateringDetailBackEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // id starts as the caller's key when one is set, and that is what the method returns
            // unless a GUID is generated below.
            if (cateringDetailBackEntity.Id != null)
            {
                id = cateringDetailBackEntity.Id.ToString();
            }

            // The builder receives Identity, which is false at this point, together with ReturnId;
            // BeginInsert is given the current table and the Id key column.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, CateringDetailBackEntity.FieldId);

            // 非自动增长
            if (!this.Identity)
            {
                // A null or empty Id gets a new GUID from BaseBusinessLogic.NewGuid, stored both
                // in id and back on the entity, so the caller's object shows the key that was
                // inserted.
                if (string.IsNullOrEmpty(cateringDetailBackEntity.Id))
                {
                    id = BaseBusinessLogic.NewGuid();
                    cateringDetailBackEntity.Id = id;
                }

                // The Id column is set here from the caller's Id or from the GUID just generated.
                sqlBuilder.SetValue(CateringDetailBackEntity.FieldId, cateringDetailBackEntity.Id);
            }
            else
            {
                // Oracle自动增长
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(CateringDetailBackEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }

                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(CateringDetailBackEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // ORACLE自动增长，序列模拟
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (string.IsNullOrEmpty(cateringDetailBackEntity.Id))
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, this.Identity);
                                id = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            cateringDetailBackEntity.Id = id;
                        }

                        sqlBuilder.SetValue(CateringDetailBackEntity.FieldId, cateringDetailBackEntity.Id);
                    }
                }
            }

            // SetEntity writes the same business columns that UpdateEntity uses, before the audit
            // columns are added.
            this.SetEntity(sqlBuilder, cateringDetailBackEntity);

            // Creator columns are set only when a user is attached; without UserInfo no value is
            // given for CreateUserId or CreateBy.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CateringDetailBackEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CateringDetailBackEntity.FieldCreateBy, this.UserInfo.RealName);
            }

            // The creation time is stamped on every insert, even without a user.
            sqlBuilder.SetDBNow(CateringDetailBackEntity.FieldCreateOn);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CateringDetailBackEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CateringDetailBackEntity.FieldModifiedBy, this.UserInfo.RealName);
            }

            // ModifiedOn is also stamped at insert, so a new row starts with both timestamp
            // columns describing the same insert.
            sqlBuilder.SetDBNow(CateringDetailBackEntity.FieldModifiedOn);

            // SqlServer自动增长
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            // Returns the key used for the insert: the caller's non-empty Id or the GUID generated
            // above.
            return id;
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="cateringDetailBackEntity">实体.</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(CateringDetailBackEntity cateringDetailBackEntity)
        {
            // Built without identity or return-id settings, since an update never creates a key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);

            sqlBuilder.BeginUpdate(this.CurrentTableName);

            // SetEntity writes every business column, including Enabled, DeletionStateCode and
            // SortCode, so each one takes the entity's current value rather than keeping the
            // stored one.
            this.SetEntity(sqlBuilder, cateringDetailBackEntity);

            // Only the modifier columns are touched here; CreateUserId, CreateBy and CreateOn keep
            // their stored values.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(CateringDetailBackEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(CateringDetailBackEntity.FieldModifiedBy, this.UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(CateringDetailBackEntity.FieldModifiedOn);
            // The WHERE clause matches on the entity's Id alone, so the entity must carry the key
            // of an existing row for anything to change.
            sqlBuilder.SetWhere(CateringDetailBackEntity.FieldId, cateringDetailBackEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        #region private void SetEntity(SQLBuilder sqlBuilder, CateringDetailBackEntity cateringDetailBackEntity)
        /// <summary>
        /// 设置实体数据
        /// </summary>
        /// <param name="cateringDetailBackEntity">扩展属性实体.</param>
        private void SetEntity(SQLBuilder sqlBuilder, CateringDetailBackEntity cateringDetailBackEntity)
        {
            // Column order is Code and Name, then the sale-line fields from MainBill through
            // ShopID, then Description and the Enabled, DeletionStateCode and SortCode columns;
            // AddEntity and UpdateEntity both rely on this list, so a column added to the entity
            // reaches neither statement until it is set here.
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldCode, cateringDetailBackEntity.Code);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldName, cateringDetailBackEntity.Name);

            sqlBuilder.SetValue(CateringDetailBackEntity.FieldMainBill, cateringDetailBackEntity.MainBill);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldTableID, cateringDetailBackEntity.TableID);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldTicketno, cateringDetailBackEntity.Ticketno);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldPrice, cateringDetailBackEntity.Price);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldSaleCount, cateringDetailBackEntity.SaleCount);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldSaleType, cateringDetailBackEntity.SaleType);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldOrderTime, cateringDetailBackEntity.OrderTime);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldBillState, cateringDetailBackEntity.BillState);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldWillMoney, cateringDetailBackEntity.WillMoney);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldFreeMoney, cateringDetailBackEntity.FreeMoney);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldDiscountMoney, cateringDetailBackEntity.DiscountMoney);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldRecMoney, cateringDetailBackEntity.RecMoney);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldDiscount, cateringDetailBackEntity.Discount);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldOrderno, cateringDetailBackEntity.Orderno);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldBackOrderno, cateringDetailBackEntity.BackOrderno);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldSate, cateringDetailBackEntity.Sate);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldCancelReason, cateringDetailBackEntity.CancelReason);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldShopID, cateringDetailBackEntity.ShopID);

            sqlBuilder.SetValue(CateringDetailBackEntity.FieldDescription, cateringDetailBackEntity.Description);

            sqlBuilder.SetValue(CateringDetailBackEntity.FieldEnabled, cateringDetailBackEntity.Enabled);
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldDeletionStateCode, cateringDetailBackEntity.DeletionStateCode);
            // On insert, SortCode may already hold the sequence value that AddEntity put in place
            // of null or 0.
            sqlBuilder.SetValue(CateringDetailBackEntity.FieldSortCode, cateringDetailBackEntity.SortCode);
        }

        #endregion

        /// <summary>
        /// 根据编号删除对象 物理删除
        /// </summary>
        /// <param name="id">标识.</param>
        /// <returns>影响的行数</returns>
        public int Delete(string id)
        {
            // Passes an Id filter to the inherited Delete overload that takes a key/value pair and
            // returns its affected-row count.
            KeyValuePair<string, object> parameter = new KeyValuePair<string, object>(CateringDetailBackEntity.FieldId, id);
            return this.Delete(parameter);
        }

        /// <summary>
        /// 设置要保存到日志中的属性
        /// </summary>
        /// <param name="newEntity">新实体数据.</param>
        /// <returns>要保存到日志中的字符串</returns>
        public string GetUpdateLog(CateringDetailBackEntity newEntity)
        {
            // Reads the stored row by the new entity's Id; that Id must not be null, because
            // calling ToString on a null string throws a NullReferenceException.
            CateringDetailBackEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // The property list comes from the declared entity type, so every public property of
            // CateringDetailBackEntity is visited.
            PropertyInfo[] propertyInfos = typeof(CateringDetailBackEntity).GetProperties();
            // Comparison runs only when both objects have the same runtime type and Equals reports
            // them as different; otherwise the method returns an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                for (int i = 0; i < propertyInfos.Length; i++)
                {
                    object oldValue = propertyInfos[i].GetValue(oldEntity, null);
                    object newValue = propertyInfos[i].GetValue(newEntity, null);
                    // Each property adds whatever BuildUpdateLog returns for its name, its display
                    // name from GetPropertyName, and its old and new values, in the order
                    // reflection returns the properties.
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
            CateringDetailBackEntity cateringDetailBackEntity = new CateringDetailBackEntity();
            // Reads only the one stored column through GetProperty(id, key); the empty entity
            // built above serves solely to look up the display name for parameter.Key.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return this.BuildUpdateLog(parameter.Key, cateringDetailBackEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 设置要保存到日志中的属性
        /// </summary>
        /// <param name="id">编号.</param>
        /// <param name="parameters">键值对.</param>
        /// <returns>要保存到日志中的字符串</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored row once and reads every requested old value from it, instead of
            // querying once per parameter.
            CateringDetailBackEntity dalEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // parameter.Key must match a public property name of the entity exactly, as
                // reflection's GetProperty is case-sensitive; for an unknown key GetProperty
                // returns null and the GetValue call throws a NullReferenceException.
                object oldValue = dalEntity.GetType().GetProperty(parameter.Key).GetValue(dalEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, dalEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }

            // An empty parameters list gives an empty string.
            return updateLog.ToString();
        }
    }
}
