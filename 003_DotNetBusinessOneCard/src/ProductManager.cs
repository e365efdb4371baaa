/*
 * Persists and reads rows of the table named by CurrentTableName, which is ProductEntity.TableName
 * unless overridden. Add and Update forward to AddEntity and UpdateEntity. Both build SQL through
 * SQLBuilder and share SetEntity for the business columns, while each writes its own key and audit
 * columns. Lookups, deletes and the GetUpdateLog change texts go through inherited BaseManager
 * helpers with Id or Code filters. Identity and ReturnId are instance state: the three-argument
 * Add sets them, and later inserts on the same manager keep using them.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡产品
    /// </summary>
    public partial class ProductManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Every constructor except the tableName-only one reaches this one through its chain,
        /// which gives them the default table and PrimaryKey "Id".
        /// </summary>
        public ProductManager()
        {
            CurrentTableName = ProductEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// This constructor has no chain to the parameterless one, so PrimaryKey, DbHelper and
        /// UserInfo are not set here.
        /// </summary>
        public ProductManager(string tableName)
        {
            CurrentTableName = tableName;
        }

        public ProductManager(IDbHelper dbHelper)
            : this()
        {
            DbHelper = dbHelper;
        }

        public ProductManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        public ProductManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        public ProductManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // The replacement table name is applied last, after the chain has already set
            // PrimaryKey to "Id".
            CurrentTableName = tableName;
        }

        public ProductManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 添加
        public string Add(ProductEntity productEntity)
        {
            // Inserts with the Identity and ReturnId values currently on the instance.
            return AddEntity(productEntity);
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="productEntity">实体</param>
        /// <param name="identity">主键是否递增:True:Oracle非SEQ_方式以外的所有情况（即使用SQLSERVER的自增标识列、Access的自动编号列和Oracle的程序自增 ）；False:其他情况（主键由数据库更新或者其他程序赋值的情况）</param>
        /// <param name="returnId">True:返回主键值;False:返回记录数（RecordCount=1）</param>
        /// <returns>主键值/记录数</returns>
        public string Add(ProductEntity productEntity, bool identity, bool returnId)
        {
            // The flags stay set on the manager after this call returns, so they also govern later
            // inserts.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(productEntity);
        }
        #endregion

        #region 修改
        public int Update(ProductEntity productEntity)
        {
            return UpdateEntity(productEntity);
        }
        #endregion

        #region 查询单条数据实体
        /// <summary>
        /// 查询单条数据实体
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>单条数据实体</returns>
        public ProductEntity GetEntity(string id)
        {
            // Accepts only text int.Parse can read. Null or text such as "abc" throws before any
            // query runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 查询单条数据实体
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>单条数据实体</returns>
        public ProductEntity GetEntity(int id)
        {
            // Queries through the inherited GetDataTable with an Id filter and wraps the resulting
            // table in a ProductEntity.
            ProductEntity productEntity = new ProductEntity(GetDataTable(new KeyValuePair<string, object>(ProductEntity.FieldId, id)));
            return productEntity;
        }

        /// <summary>
        /// 查询单条数据实体
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>单条数据实体</returns>
        public ProductEntity GetEntityByCode(string code)
        {
            // Filters on Code rather than the key; if several rows match, the entity constructor
            // gets them all in one table.
            ProductEntity productEntity = new ProductEntity(GetDataTable(new KeyValuePair<string, object>(ProductEntity.FieldCode, code)));
            return productEntity;
        }
        #endregion

        #region 添加实体
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="productEntity">实体</param>
        /// <returns>主键值/记录数</returns>
        public string AddEntity(ProductEntity productEntity)
        {
            string returnValue = string.Empty;

            // Null and 0 are both treated as missing. For example, SortCode null gets
            // BaseClass.GetSequence(CurrentTableName), while SortCode 3 is left alone.
            if (productEntity.SortCode == null || productEntity.SortCode == 0)
            {
                productEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, ProductEntity.FieldId);

            // When Identity is false, the key is the caller's responsibility and goes into the
            // insert unchanged.
            if (!Identity)
            {
                sqlBuilder.SetValue(ProductEntity.FieldId, productEntity.Id);
            }
            else
            {
                // When Identity is true and ReturnId false on Oracle or Dm, the key is computed by
                // the database from the sequence SEQ_<TABLE> inside the insert itself. Nothing
                // comes back to return.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    // Oracle非SEQ_方式以外的所有情况（使用SQLSERVER的自增标识列、Access的自动编号列和Oracle的程序自增）
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For example, CurrentTableName "prod" produces "SEQ_PROD.NEXTVAL ".
                        sqlBuilder.SetFormula(ProductEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        // Dm takes the NEXT VALUE FOR form of the same sequence name.
                        sqlBuilder.SetFormula(ProductEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // With Identity and ReturnId both true on Oracle or Dm, the key is drawn in
                    // code. On any other database no Id column is added, and the key is left to
                    // the database.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        // Oracle的程序赋值方式
                        if (productEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                returnValue = sequenceManager.GetSequence(CurrentTableName);
                            }
                            // A non-numeric sequence value makes int.Parse throw before any SQL
                            // runs. The drawn text doubles as the return value.
                            productEntity.Id = int.Parse(returnValue);
                        }
                        // The key is written explicitly here. A caller-set Id is kept, but then
                        // returnValue stays empty.
                        sqlBuilder.SetValue(ProductEntity.FieldId, productEntity.Id);
                    }
                }
            }

            // Adds the business columns shared with UpdateEntity; the create columns exist only on
            // this insert path.
            SetEntity(sqlBuilder, productEntity);

            // The user columns depend on UserInfo, but both time stamps are set by SetDBNow in
            // every case.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(ProductEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(ProductEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ProductEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(ProductEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(ProductEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(ProductEntity.FieldModifiedOn);

            // The EndInsert result is returned only for SQL Server or MySql with Identity. Oracle
            // or Dm return the drawn sequence number when ReturnId is true and Id was null. All
            // other cases return an empty string.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                // SQLSERVER的自增标识列、Access的自动编号列和MySql的自增要求
                returnValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return returnValue;
        }
        #endregion

        #region 更新实体
        /// <summary>
        /// 更新实体对象
        /// </summary>
        /// <param name="productEntity">实体类</param>
        /// <returns>影响的记录数</returns>
        public int UpdateEntity(ProductEntity productEntity)
        {
            // No Identity or ReturnId here, because the key is never assigned on update.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // All columns SetEntity lists are overwritten from the entity's current values,
            // whether or not the caller changed them.
            SetEntity(sqlBuilder, productEntity);

            if (UserInfo != null)
            {
                sqlBuilder.SetValue(ProductEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(ProductEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // Only the modify columns are stamped. CreateOn and the other create columns keep
            // their stored values.
            sqlBuilder.SetDBNow(ProductEntity.FieldModifiedOn);
            // The WHERE clause uses only Id, so an entity whose Id matches no row updates nothing.
            sqlBuilder.SetWhere(ProductEntity.FieldId, productEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 设置实体
        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL参数</param>
        /// <param name="productEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, ProductEntity productEntity)
        {
            // These business columns are shared by insert and update. A column missing from this
            // list is never saved by either path.
            sqlBuilder.SetValue(ProductEntity.FieldCode, productEntity.Code);
            sqlBuilder.SetValue(ProductEntity.FieldName, productEntity.Name);
            sqlBuilder.SetValue(ProductEntity.FieldProductDest, productEntity.ProductDest);
            sqlBuilder.SetValue(ProductEntity.FieldTicket_kindID, productEntity.Ticket_kindID);
            sqlBuilder.SetValue(ProductEntity.FieldPrice, productEntity.Price);
            sqlBuilder.SetValue(ProductEntity.FieldAddMoney1, productEntity.AddMoney1);
            sqlBuilder.SetValue(ProductEntity.FieldAddMoney2, productEntity.AddMoney2);
            // SortCode is sent on update as-is; the zero-to-sequence fill happens only in
            // AddEntity.
            sqlBuilder.SetValue(ProductEntity.FieldSortCode, productEntity.SortCode);
            sqlBuilder.SetValue(ProductEntity.FieldDeletionStateCode, productEntity.DeletionStateCode);
            sqlBuilder.SetValue(ProductEntity.FieldEnabled, productEntity.Enabled);
            sqlBuilder.SetValue(ProductEntity.FieldDescription, productEntity.Description);
        }
        #endregion

        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>影响的记录数</returns>
        public int Delete(int id)
        {
            // Removes rows through the inherited Delete, filtered on the Id column.
            return Delete(new KeyValuePair<string, object>(ProductEntity.FieldId, id));
        }
        #endregion

        #region 修改日志记录
        /// <summary>
        /// 修改日志记录
        /// </summary>
        /// <param name="newEntity">对象</param>
        /// <returns>修改日志记录</returns>
        /// <remarks>使用SetEnabledLog前，一定要设置当前表名及当前表主键的名称：CurrentTableName和PrimaryKey</remarks>
        public string GetUpdateLog(ProductEntity newEntity)
        {
            // The stored copy is loaded by newEntity.Id, so the entity must carry the key of an
            // existing row.
            ProductEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder returnValue = new StringBuilder();
            // Mismatched runtime types, or entities Equals calls equal, skip the comparison and
            // return an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // 相同类型
                System.Reflection.PropertyInfo[] properties = typeof(ProductEntity).GetProperties();
                // Walks every public property of ProductEntity in reflection's unspecified order.
                // Each BuildUpdateLog result, built from the property name, its display name and
                // both values, is appended.
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldObject = properties[i].GetValue(oldEntity, null);
                    object newObject = properties[i].GetValue(newEntity, null);
                    returnValue.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldObject, newObject));
                }
            }
            return returnValue.ToString();
        }

        /// <summary>
        /// 修改日志记录
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="parameter">参数</param>
        /// <returns>修改日志记录</returns>
        /// <remarks>使用SetEnabledLog前，一定要设置当前表名及当前表主键的名称：CurrentTableName和PrimaryKey</remarks>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // Used only to turn parameter.Key into a display name; the old value is fetched from
            // the stored row by GetProperty.
            ProductEntity productEntity = new ProductEntity();
            object oldObject = GetProperty(id, parameter.Key);
            object newObject = parameter.Value;
            return BuildUpdateLog(parameter.Key, productEntity.GetPropertyName(parameter.Key), oldObject, newObject);
        }

        /// <summary>
        /// 修改日志记录
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>修改日志记录</returns>
        /// <remarks>使用SetEnabledLog前，一定要设置当前表名及当前表主键的名称：CurrentTableName和PrimaryKey</remarks>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One load serves every pair in the list.
            ProductEntity productEntity = GetEntity(id);
            StringBuilder returnValue = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be an exact public property name. Type.GetProperty returns null
                // for anything else, and GetValue then throws NullReferenceException.
                object oldObject = productEntity.GetType().GetProperty(parameter.Key).GetValue(productEntity, null);
                object newObject = parameter.Value;
                returnValue.Append(BuildUpdateLog(parameter.Key, productEntity.GetPropertyName(parameter.Key), oldObject, newObject));
            }

            // An empty list produces an empty string.
            return returnValue.ToString();
        }
        #endregion
    }
}
