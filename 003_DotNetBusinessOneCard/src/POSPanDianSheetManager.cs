/*
 * Builds and runs the insert, update, lookup and delete statements for POS inventory-count sheet
 * rows through SQLBuilder and the BaseManager helpers, and builds change logs by comparing stored
 * values with new ones. The constructors set the table name, the "Id" key column and the identity
 * flag, then may attach a DbHelper, the acting user and option data. AddEntity and UpdateEntity
 * both send the business columns through SetEntity and then add the audit columns, with the
 * creation fields written only on insert. The GetUpdateLog overloads reload the current values by
 * Id and pass each old/new pair to BuildUpdateLog.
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
    /// POSPanDianSheet
    /// 盘点单POS数据管理
    /// </summary>
    public partial class POSPanDianSheetManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Base setup that the DbHelper and user-info constructors chain into: the entity's own
        /// table, key column "Id", and the entity's identity flag.
        /// </summary>
        public POSPanDianSheetManager()
        {
            base.CurrentTableName = POSPanDianSheetEntity.TableName;
            this.PrimaryKey       = "Id";
            this.Identity         = POSPanDianSheetEntity.keyIsIdentity;
        }
        /// <summary>
        /// Same setup as the parameterless constructor, but it targets the given table; DbHelper
        /// and UserInfo stay unset.
        /// </summary>
        public POSPanDianSheetManager(string tableName)
        {
            base.CurrentTableName = tableName;
            this.PrimaryKey       = "Id";
            this.Identity         = POSPanDianSheetEntity.keyIsIdentity;
        }
        public POSPanDianSheetManager(IDbHelper dbHelper) : this()
        {
            base.DbHelper         = dbHelper;
        }
        public POSPanDianSheetManager(BaseUserInfo userInfo) : this()
        {
            this.UserInfo         = userInfo;
        }
        /// <summary>
        /// Chains through the DbHelper constructor, so the table, key and identity defaults are in
        /// place before the user is stored.
        /// </summary>
        public POSPanDianSheetManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            this.UserInfo         = userInfo;
        }
        /// <summary>
        /// Runs after the whole chain, so the given table name replaces the default table set by
        /// the parameterless constructor.
        /// </summary>
        public POSPanDianSheetManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName):this(dbHelper, userInfo)
        {
            base.CurrentTableName = tableName;
        }
        /// <summary>
        /// Same chain as the two-argument constructor, then keeps the supplied option table in the
        /// inherited dtOptionInfo field.
        /// </summary>
        public POSPanDianSheetManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo     = dtOptionInfo;
        }
        #endregion

        #region 插入 AddEntity
        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="pOSPanDianSheetEntity">数据实体类。</param>
        /// <returns></returns>
        public string Add(POSPanDianSheetEntity pOSPanDianSheetEntity)
        {
            return AddEntity(pOSPanDianSheetEntity);
        }
        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="pOSPanDianSheetEntity">数据实体类。</param>
        /// <param name="identity">主键是否自增（Oracle不支持主键自增，需要通过序列手动实现）。</param>
        /// <param name="returnId">是否返回自增主键（有identity是true, 没identity是false）。</param>
        /// <returns></returns>
        public string Add(POSPanDianSheetEntity pOSPanDianSheetEntity, bool identity, bool returnId)
        {
            // Both flags are stored on the manager, but AddEntity overwrites Identity with false
            // before it builds the insert, so only ReturnId reaches SQLBuilder as given here.
            this.Identity         = identity;
            this.ReturnId         = returnId;
            return AddEntity(pOSPanDianSheetEntity);
        }
        #endregion

        #region 更新 Update
        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="pOSPanDianSheetEntity">数据实体类。</param>
        /// <returns></returns>
        public int Update(POSPanDianSheetEntity pOSPanDianSheetEntity)
        {
            return UpdateEntity(pOSPanDianSheetEntity);
        }
        #endregion

        #region public POSPanDianSheetEntity GetEntity(string id)
        /// <summary>
        /// 取得POS盘点单公开的数据实体。
        /// </summary>
        /// <param name="id">记录的主键。</param>
        /// <returns>POS盘点单公开的数据实体。</returns>
        public POSPanDianSheetEntity GetEntity(string id)
        {
            POSPanDianSheetEntity entity = new POSPanDianSheetEntity(GetDataTable(new KeyValuePair<string, object>(POSPanDianSheetEntity.FieldId, id)));
            return entity;
        }
        /// <summary>
        /// 取得POS盘点单公开的数据实体。
        /// </summary>
        /// <param name="code">记录的编码。</param>
        /// <returns>POS盘点单公开的数据实体。</returns>
        public POSPanDianSheetEntity GetEntityByCode(string code)
        {
            POSPanDianSheetEntity entity = new POSPanDianSheetEntity(GetDataTable(new KeyValuePair<string, object>(POSPanDianSheetEntity.FieldCode, code)));
            return entity;
        }
        #endregion

        #region public string AddEntity(POSPanDianSheetEntity pOSPanDianSheetEntity)
        /// <summary>
        /// 增加POS盘点单。
        /// </summary>
        /// <param name="pOSPanDianSheetEntity">POS盘点单的数据实体。</param>
        /// <returns>返回主键。</returns>
        public string AddEntity(POSPanDianSheetEntity pOSPanDianSheetEntity)
        {
            // This is the key the method returns. It ends up as either the caller's Id or a new
            // GUID, because Identity is forced to false just below.
            string id = string.Empty;
            // Forcing Identity to false means every insert from this method writes an explicit
            // string Id, whatever the constructor or the Add overload set.
            this.Identity = false;
            // A null or zero SortCode is replaced with the next value of a sequence named after
            // the current table. Any nonzero SortCode is kept as it is.
            if (pOSPanDianSheetEntity.SortCode == null || (pOSPanDianSheetEntity.SortCode != null && pOSPanDianSheetEntity.SortCode == 0))
            {
                pOSPanDianSheetEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            if (pOSPanDianSheetEntity.Id != null)
            {
                id             = pOSPanDianSheetEntity.Id.ToString();
            }
            // SQLBuilder receives Identity, which is now false, and ReturnId. BeginInsert names Id
            // as the key column of the insert.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, POSPanDianSheetEntity.FieldId);
            if (this.Identity == false)
            {
                // A null or empty Id gets a fresh GUID string, which is also written back onto the
                // entity so the caller sees the stored key.
                if (string.IsNullOrEmpty(pOSPanDianSheetEntity.Id))
                {
                    id                     = BaseBusinessLogic.NewGuid();
                    pOSPanDianSheetEntity.Id     = id;
                }
                //手动增加主键
                sqlBuilder.SetValue(POSPanDianSheetEntity.FieldId, pOSPanDianSheetEntity.Id);
            }
            else
            {
                #region 自增主键
                if (this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    //用序列处理
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(POSPanDianSheetEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(POSPanDianSheetEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    #region 手动处理自增主键返回自增主键
                    if (this.Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        //用序列处理
                        if (string.IsNullOrEmpty(pOSPanDianSheetEntity.Id))
                        {
                            //只有在没有赋值时，才获取自增值。
                            if (string.IsNullOrEmpty(id))
                            {
                                //手动处理自增值
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                id                     = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            pOSPanDianSheetEntity.Id     = id;
                        }
                        sqlBuilder.SetValue(POSPanDianSheetEntity.FieldId, pOSPanDianSheetEntity.Id);
                    }
                    #endregion
                }
                #endregion
            }

            // Business columns go first, then the audit columns. Creator and modifier are filled
            // from UserInfo only when a user was supplied, while both timestamps always come from
            // the database clock.
            SetEntity(sqlBuilder, pOSPanDianSheetEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(POSPanDianSheetEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(POSPanDianSheetEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(POSPanDianSheetEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(POSPanDianSheetEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(POSPanDianSheetEntity.FieldModifiedBy, this.UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(POSPanDianSheetEntity.FieldModifiedOn);
            // Only MySQL and Access with Identity true take the value that EndInsert returns. Here
            // Identity is false, so the else branch runs and id keeps the Id set above.
            if (this.Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.MySql || this.DbHelper.CurrentDbType == CurrentDbType.Access))//如果是自增的，需要返回主键
            {
                id                 = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // EndInsert is the call that executes the built INSERT; without it the row is
                // never written.
                sqlBuilder.EndInsert();//这一步也要执行，要不不会插入记录的
            }

            return id;
        }
        #endregion

        #region public int UpdateEntity(POSPanDianSheetEntity pOSPanDianSheetEntity)
        /// <summary>
        /// 修改POS盘点单。
        /// </summary>
        /// <param name="pOSPanDianSheetEntity">POS盘点单的数据实体。</param>
        /// <returns>收影响的行数。</returns>
        public int UpdateEntity(POSPanDianSheetEntity pOSPanDianSheetEntity)
        {
            // The update writes the same business columns as the insert plus the modifier and
            // modified time, never the creator fields, and it matches the row only by its Id.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            SetEntity(sqlBuilder, pOSPanDianSheetEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(POSPanDianSheetEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(POSPanDianSheetEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(POSPanDianSheetEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(POSPanDianSheetEntity.FieldId, pOSPanDianSheetEntity.Id);
            // Returns the affected-row count reported by EndUpdate.
            return sqlBuilder.EndUpdate();
        }
        /// <summary>
        /// Single list of business columns shared by insert and update, so a new column must be
        /// added here to be saved by both. Id and the audit columns are set by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, POSPanDianSheetEntity pOSPanDianSheetEntity)
        {
            sqlBuilder.SetValue(POSPanDianSheetEntity.FieldCode, pOSPanDianSheetEntity.Code);
            sqlBuilder.SetValue(POSPanDianSheetEntity.FieldName, pOSPanDianSheetEntity.Name);
            sqlBuilder.SetValue(POSPanDianSheetEntity.FieldCanKuID, pOSPanDianSheetEntity.CanKuID);
            sqlBuilder.SetValue(POSPanDianSheetEntity.FieldOperator, pOSPanDianSheetEntity.Operator);
            sqlBuilder.SetValue(POSPanDianSheetEntity.FieldDescription, pOSPanDianSheetEntity.Description);
            sqlBuilder.SetValue(POSPanDianSheetEntity.FieldEnabled, pOSPanDianSheetEntity.Enabled);
            sqlBuilder.SetValue(POSPanDianSheetEntity.FieldDeletionStateCode, pOSPanDianSheetEntity.DeletionStateCode);
            sqlBuilder.SetValue(POSPanDianSheetEntity.FieldSortCode, pOSPanDianSheetEntity.SortCode);
        }
        #endregion
        #region public int Delete(string id)
        /// <summary>
        /// 根据记录主键删除POS盘点单。
        /// </summary>
        /// <param name="id">记录的主键。</param>
        /// <returns>收影响的行数。</returns>
        public int Delete(string id)
        {
            // Deletes by the Id column through the inherited key/value Delete and returns its
            // count.
            return Delete(new KeyValuePair<string, object>(POSPanDianSheetEntity.FieldId, id));
        }
        #endregion

        #region public string GetUpdateLog(POSPanDianSheetEntity newEntity)
        /// <summary>
        /// 取得记录修改的日志。
        /// </summary>
        /// <param name="newEntity">数据实体。</param>
        /// <returns>返回记录修改的日志。</returns>
        public string GetUpdateLog(POSPanDianSheetEntity newEntity)
        {
            // Reloads the stored row by the new entity's Id. When the object types match and
            // Equals reports a difference, it walks every public property of the entity type and
            // appends one BuildUpdateLog fragment per property, with its display name. Otherwise
            // the result is an empty string.
            POSPanDianSheetEntity old       = GetEntity(newEntity.Id.ToString());
            StringBuilder sb                 = new StringBuilder();
            if (old.GetType() == newEntity.GetType() && !old.Equals(newEntity))
            {
                PropertyInfo[] properties    = typeof(POSPanDianSheetEntity).GetProperties();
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
            POSPanDianSheetEntity pOSPanDianSheetEntity   = new POSPanDianSheetEntity();
            object oldValue                               = GetProperty(id, parameter.Key);
            object newValue                               = parameter.Value;

            return BuildUpdateLog(parameter.Key, pOSPanDianSheetEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 取得记录修改的日志。
        /// </summary>
        /// <param name="id">表主键。</param>
        /// <param name="parameters">要修改属性及值。</param>
        /// <returns>返回记录修改的日志。</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            POSPanDianSheetEntity old = GetEntity(id);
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
