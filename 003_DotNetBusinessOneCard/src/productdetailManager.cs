/*
 * Handles insert, update, lookup, delete and change-log building for rows of the table named by
 * CurrentTableName, productdetailEntity.TableName by default. AddEntity and UpdateEntity each open
 * a SQLBuilder, share SetEntity for the business columns, and add their own key and audit columns
 * before ending the statement. Lookups and deletes turn an Id or Code into a key/value filter for
 * inherited helpers. Instance-level Identity and ReturnId, set by the three-argument Add and kept
 * afterwards, decide how the key is produced and what AddEntity returns. The GetUpdateLog
 * overloads feed old and new values to BuildUpdateLog.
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
    /// 卡产品明细维护
    /// </summary>
    public partial class productdetailManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// The default table and PrimaryKey "Id" set here reach every constructor whose chain ends
        /// in this one, which is all of them except the tableName-only one.
        /// </summary>
        public productdetailManager()
        {
            CurrentTableName = productdetailEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// This constructor skips the parameterless one, so only the table name is set; PrimaryKey,
        /// DbHelper and UserInfo are left as the base class has them.
        /// </summary>
        public productdetailManager(string tableName)
        {
            CurrentTableName = tableName;
        }

        public productdetailManager(IDbHelper dbHelper)
            : this()
        {
            DbHelper = dbHelper;
        }

        public productdetailManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        public productdetailManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        public productdetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Set after the chain, so this table name overrides the default while PrimaryKey "Id"
            // remains.
            CurrentTableName = tableName;
        }

        public productdetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 添加
        public string Add(productdetailEntity productdetailEntity)
        {
            // Relies on the Identity and ReturnId values already on the manager, possibly set by
            // an earlier three-argument Add.
            return AddEntity(productdetailEntity);
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="productdetailEntity">实体</param>
        /// <param name="identity">主键是否递增:True:Oracle非SEQ_方式以外的所有情况（即使用SQLSERVER的自增标识列、Access的自动编号列和Oracle的程序自增 ）；False:其他情况（主键由数据库更新或者其他程序赋值的情况）</param>
        /// <param name="returnId">True:返回主键值;False:返回记录数（RecordCount=1）</param>
        /// <returns>主键值/记录数</returns>
        public string Add(productdetailEntity productdetailEntity, bool identity, bool returnId)
        {
            // Both flags remain on the instance afterwards and keep steering later inserts.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(productdetailEntity);
        }
        #endregion

        #region 修改
        public int Update(productdetailEntity productdetailEntity)
        {
            return UpdateEntity(productdetailEntity);
        }
        #endregion

        #region 查询单条数据实体
        /// <summary>
        /// 查询单条数据实体
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>单条数据实体</returns>
        public productdetailEntity GetEntity(string id)
        {
            // int.Parse rejects null or non-integer text with an exception, so no query is made
            // for such input.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 查询单条数据实体
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>单条数据实体</returns>
        public productdetailEntity GetEntity(int id)
        {
            // The parameter name productdetailEntity is the same as its type name. In this file,
            // productdetailEntity.FieldId and the other Field members resolve to static members of
            // the type, while Code, Id and similar members are read from the instance.
            productdetailEntity productdetailEntity = new productdetailEntity(GetDataTable(new KeyValuePair<string, object>(productdetailEntity.FieldId, id)));
            return productdetailEntity;
        }

        /// <summary>
        /// 查询单条数据实体
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>单条数据实体</returns>
        public productdetailEntity GetEntityByCode(string code)
        {
            // Looks rows up by Code instead of the key; all matching rows reach the entity
            // constructor as one table.
            productdetailEntity productdetailEntity = new productdetailEntity(GetDataTable(new KeyValuePair<string, object>(productdetailEntity.FieldCode, code)));
            return productdetailEntity;
        }
        #endregion

        #region 添加实体
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="productdetailEntity">实体</param>
        /// <returns>主键值/记录数</returns>
        public string AddEntity(productdetailEntity productdetailEntity)
        {
            string returnValue = string.Empty;

            // A SortCode of null or 0 is filled with BaseClass.GetSequence for the current table,
            // while a value such as 7 is kept.
            if (productdetailEntity.SortCode == null || productdetailEntity.SortCode == 0)
            {
                productdetailEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, productdetailEntity.FieldId);

            // With Identity false, the caller must already have set Id, and it is inserted
            // unchanged.
            if (!Identity)
            {
                sqlBuilder.SetValue(productdetailEntity.FieldId, productdetailEntity.Id);
            }
            else
            {
                // On Oracle or Dm with Identity true and ReturnId false, the insert asks the
                // database for SEQ_<TABLE>'s next value. Nothing is read back, so the method
                // returns an empty string.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    // Oracle非SEQ_方式以外的所有情况（使用SQLSERVER的自增标识列、Access的自动编号列和Oracle的程序自增）
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For example, a table named "detail" gives "SEQ_DETAIL.NEXTVAL " with a
                        // trailing space.
                        sqlBuilder.SetFormula(productdetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        // On Dm the same sequence is read with NEXT VALUE FOR.
                        sqlBuilder.SetFormula(productdetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Here Identity is true. On Oracle or Dm with ReturnId true, a key is drawn in
                    // code before the insert. On other database types no Id column is set, and the
                    // database supplies the key.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        // Oracle的程序赋值方式
                        if (productdetailEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                returnValue = sequenceManager.GetSequence(CurrentTableName);
                            }
                            // int.Parse throws on a non-numeric sequence value. The drawn value
                            // also stays in returnValue as the result.
                            productdetailEntity.Id = int.Parse(returnValue);
                        }
                        // The Id is written explicitly. If the caller set it beforehand,
                        // returnValue remains empty and nothing is returned.
                        sqlBuilder.SetValue(productdetailEntity.FieldId, productdetailEntity.Id);
                    }
                }
            }

            // SetEntity supplies the business columns common to both statements; only this insert
            // path adds the create columns.
            SetEntity(sqlBuilder, productdetailEntity);

            // If UserInfo is null the user id and name columns are omitted, yet CreateOn and
            // ModifiedOn are always stamped through SetDBNow.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(productdetailEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(productdetailEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(productdetailEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(productdetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(productdetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(productdetailEntity.FieldModifiedOn);

            // SQL Server or MySql with Identity return EndInsert's result. Oracle or Dm return the
            // drawn key only when ReturnId is true and Id was null, and every other case returns
            // an empty string.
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
        /// <param name="productdetailEntity">实体类</param>
        /// <returns>影响的记录数</returns>
        public int UpdateEntity(productdetailEntity productdetailEntity)
        {
            // Built without Identity or ReturnId, since an update does not create a key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Each SetEntity column is set from the entity as it stands, so unchanged and unset
            // fields are written too.
            SetEntity(sqlBuilder, productdetailEntity);

            if (UserInfo != null)
            {
                sqlBuilder.SetValue(productdetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(productdetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // Create columns keep their stored values; only the modify user and time are
            // refreshed.
            sqlBuilder.SetDBNow(productdetailEntity.FieldModifiedOn);
            // Targets the single row whose Id equals the entity's Id and returns what EndUpdate
            // reports.
            sqlBuilder.SetWhere(productdetailEntity.FieldId, productdetailEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 设置实体
        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL参数</param>
        /// <param name="productdetailEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, productdetailEntity productdetailEntity)
        {
            // Column list shared by insert and update, excluding Id and the audit columns. A field
            // added to the table is persisted only after it is added here.
            sqlBuilder.SetValue(productdetailEntity.FieldCode, productdetailEntity.Code);
            sqlBuilder.SetValue(productdetailEntity.FieldName, productdetailEntity.Name);
            sqlBuilder.SetValue(productdetailEntity.FieldParentID, productdetailEntity.ParentID);
            sqlBuilder.SetValue(productdetailEntity.FieldPosItem, productdetailEntity.PosItem);
            sqlBuilder.SetValue(productdetailEntity.FieldAllowtimes, productdetailEntity.Allowtimes);
            sqlBuilder.SetValue(productdetailEntity.FieldPosPrice, productdetailEntity.PosPrice);
            // SortCode is written on update as given; only AddEntity replaces a null or zero
            // value.
            sqlBuilder.SetValue(productdetailEntity.FieldSortCode, productdetailEntity.SortCode);
            sqlBuilder.SetValue(productdetailEntity.FieldDeletionStateCode, productdetailEntity.DeletionStateCode);
            sqlBuilder.SetValue(productdetailEntity.FieldEnabled, productdetailEntity.Enabled);
            sqlBuilder.SetValue(productdetailEntity.FieldDescription, productdetailEntity.Description);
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
            // Forwards to the inherited Delete with an Id filter.
            return Delete(new KeyValuePair<string, object>(productdetailEntity.FieldId, id));
        }
        #endregion

        #region 修改日志记录
        /// <summary>
        /// 修改日志记录
        /// </summary>
        /// <param name="newEntity">对象</param>
        /// <returns>修改日志记录</returns>
        /// <remarks>使用SetEnabledLog前，一定要设置当前表名及当前表主键的名称：CurrentTableName和PrimaryKey</remarks>
        public string GetUpdateLog(productdetailEntity newEntity)
        {
            // Fetches the stored version by newEntity.Id, so the entity must carry an existing
            // row's key.
            productdetailEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder returnValue = new StringBuilder();
            // If the runtime types differ or Equals finds the entities equal, no comparison is
            // made and the result is empty.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // 相同类型
                System.Reflection.PropertyInfo[] properties = typeof(productdetailEntity).GetProperties();
                // Compares every public property, in whatever order GetProperties yields. It
                // appends BuildUpdateLog's text built from the property name, its display name and
                // the old and new values.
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
            // Created only for GetPropertyName's display name; the stored value is read by
            // GetProperty using id and parameter.Key.
            productdetailEntity productdetailEntity = new productdetailEntity();
            object oldObject = GetProperty(id, parameter.Key);
            object newObject = parameter.Value;
            return BuildUpdateLog(parameter.Key, productdetailEntity.GetPropertyName(parameter.Key), oldObject, newObject);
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
            // The row is read once and reused for every pair.
            productdetailEntity productdetailEntity = GetEntity(id);
            StringBuilder returnValue = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys must equal public property names exactly. A mismatch makes Type.GetProperty
                // return null and GetValue throw NullReferenceException.
                object oldObject = productdetailEntity.GetType().GetProperty(parameter.Key).GetValue(productdetailEntity, null);
                object newObject = parameter.Value;
                returnValue.Append(BuildUpdateLog(parameter.Key, productdetailEntity.GetPropertyName(parameter.Key), oldObject, newObject));
            }

            // With no pairs the returned log is an empty string.
            return returnValue.ToString();
        }
        #endregion
    }
}
