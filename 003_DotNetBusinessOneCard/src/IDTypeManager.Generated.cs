/*
 * Reads, inserts, updates and deletes rows of one table through IDTypeEntity, and builds
 * change-log text by comparing stored rows with new values. The constructors set the table name,
 * key column, database helper and current user on the base manager, and every method below reads
 * them from there. Inserts and updates both write the business columns through SetEntity, then add
 * audit columns from UserInfo and the database clock. How the key is filled on insert depends on
 * the Identity and ReturnId flags and on the database type. The log methods read the stored row,
 * so they must run before the matching update is saved.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using DotNet.Utilities;
using System.Reflection;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// IDTypeManager
    /// 
    /// 版本：1.0
    /// </summary>
    public class IDTypeManager : BaseManager, IBaseManager
    {

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public IDTypeManager()
        {
            // These are the default table and key column; the dbHelper and userInfo constructors
            // chain here, so they keep this table unless a later constructor overrides it.
            this.CurrentTableName = IDTypeEntity.TableName;
            this.PrimaryKey = "Id";
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public IDTypeManager(string tableName)
        {
            // Only the table name is set here; this constructor does not chain to the default one,
            // so PrimaryKey keeps whatever the base manager holds.
            this.CurrentTableName = tableName;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        public IDTypeManager(IDbHelper dbHelper)
            : this()
        {
            // Runs after the default constructor, so the table and key are already set.
            this.DbHelper = dbHelper;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public IDTypeManager(BaseUserInfo userInfo)
            : this()
        {
            // Runs after the default constructor, so the table and key are already set before the
            // user is stored.
            this.UserInfo = userInfo;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">用户</param>
        public IDTypeManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Chains through the dbHelper constructor and then the default one, so the table, key
            // and helper are all set before the user.
            this.UserInfo = userInfo;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public IDTypeManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Set last, so the given name replaces the default table from the chained
            // constructors.
            this.CurrentTableName = tableName;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据访问</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">选项</param>
        public IDTypeManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Kept on the base manager together with the helper and user set by the chained
            // constructors.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region 公共方法

        #region public string Add(IDTypeEntity iDTypeEntity) 增加一个实体
        /// <summary>
        /// 增加一个实体
        /// </summary>
        /// <param name="iDTypeEntity">实体</param>
        /// <returns>返回编码</returns>
        public string Add(IDTypeEntity iDTypeEntity)
        {
            // Uses whatever Identity and ReturnId the instance already holds, including values
            // left by an earlier call to the three-argument Add.
            return this.AddEntity(iDTypeEntity);
        }
        #endregion

        #region public string Add(Entity entity, bool identity, bool returnId) 增加一个实体
        /// <summary>
        /// 增加一个实体
        /// </summary>
        /// <param name="iDTypeEntity">实体</param>
        /// <param name="identity">标识列是否为自增(Oracle为序列)</param>
        /// <param name="returnId">是否返回标识列</param>
        /// <returns>返回编码</returns>
        public string Add(IDTypeEntity iDTypeEntity, bool identity, bool returnId)
        {
            // These flags stay on the instance after this call, so later calls to the one-argument
            // Add reuse them.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(iDTypeEntity);
        }
        #endregion

        #region public int Update(IDTypeEntity iDTypeEntity)
        /// <summary>
        /// 修改
        /// </summary>
        /// <param name="iDTypeEntity">实体</param>
        /// <returns>影响的行数</returns>
        public int Update(IDTypeEntity iDTypeEntity)
        {
            // Passes straight to UpdateEntity, which needs the entity's Id to find the row.
            return this.UpdateEntity(iDTypeEntity);
        }
        #endregion

        #endregion

        #region 成员方法

        #region public IDTypeEntity GetEntity(string id) 得到一个实体
        /// <summary>
        /// 得到一个实体
        /// </summary>
        /// <param name="id">编码</param>
        /// <returns>返回IDTypeEntity</returns>
        public IDTypeEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text: "12" becomes 12, while "abc" raises
            // FormatException.
            return this.GetEntity(int.Parse(id));
        }
        #endregion


        #region public IDTypeEntity GetEntity(int id) 得到一个实体
        /// <summary>
        /// 得到一个IDTypeEntity
        /// </summary>
        /// <param name="id">编码</param>
        /// <returns>IDTypeEntity</returns>
        public IDTypeEntity GetEntity(int id)
        {
            // Filters the table on the Id column and hands the resulting DataTable to the entity
            // constructor, which fills the entity from it.
            IDTypeEntity iDTypeEntity = new IDTypeEntity(this.GetDataTable(new KeyValuePair<string, object>(IDTypeEntity.FieldId, id)));
            return iDTypeEntity;
        }
        #endregion


        #region public IDTypeEntity GetEntityByCode(string code) 通过Code得到IDTypeEntity
        /// <summary>
        /// 通过Code得到IDTypeEntity
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>IDTypeEntity</returns>
        public IDTypeEntity GetEntityByCode(string code)
        {
            // Works like GetEntity, but the filter is on the Code column instead of Id.
            IDTypeEntity iDTypeEntity = new IDTypeEntity(this.GetDataTable(new KeyValuePair<string, object>(IDTypeEntity.FieldCode, code)));
            return iDTypeEntity;
        }
        #endregion

        #region  public string AddEntity(IDTypeEntity iDTypeEntity) 增加一个证件类型
        /// <summary>
        /// 增加一个证件类型
        /// </summary>
        /// <param name="iDTypeEntity">IDTypeEntity</param>
        /// <returns>主键</returns>
        public string AddEntity(IDTypeEntity iDTypeEntity)
        {
            // Stays empty unless a key is obtained below, so for most flag and database
            // combinations the caller gets an empty string.
            string result = string.Empty;
            // A missing or zero sort code is replaced with the next sequence value for this table,
            // so new rows always carry a sort code.
            if (iDTypeEntity.SortCode == null || iDTypeEntity.SortCode == 0)
            {
                iDTypeEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // The builder gets the same Identity and ReturnId flags that the branches below test,
            // so both agree on how the key is produced.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, IDTypeEntity.FieldId);
            // Without identity, the caller's Id is written as given.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(IDTypeEntity.FieldId, iDTypeEntity.Id);
            }
            else
            {
                // With Oracle or DB2, identity on and no id wanted back, the key comes from a
                // database sequence inside the insert itself, so result stays empty.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For a table named abc this writes SEQ_ABC.NEXTVAL, so a sequence with
                        // that upper-cased name must exist.
                        sqlBuilder.SetFormula(IDTypeEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // This is the DB2 form of the same sequence, for example NEXT VALUE FOR
                        // SEQ_ABC.
                        sqlBuilder.SetFormula(IDTypeEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // With Oracle or DB2 and ReturnId set, the key is fetched before the insert so
                    // it can be returned. For other databases no key column value is set in this
                    // branch.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (iDTypeEntity.Id == null)
                        {
                            // result is still empty at this point, so a sequence value is always
                            // fetched when Id is null.
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager iDSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                result = iDSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // The sequence text must parse as an int. It also stays in result and
                            // becomes the return value. If the entity already had an Id, that Id
                            // is written instead and result stays empty.
                            iDTypeEntity.Id = int.Parse(result);
                        }
                        sqlBuilder.SetValue(IDTypeEntity.FieldId, iDTypeEntity.Id);
                    }
                }
            }

            this.SetEntity(sqlBuilder, iDTypeEntity);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(IDTypeEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(IDTypeEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // The creation time comes from the database clock and is set even when there is no
            // user.
            sqlBuilder.SetDBNow(IDTypeEntity.FieldCreateOn);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(IDTypeEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(IDTypeEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            // On insert, the modified-by columns mirror the created-by columns.
            sqlBuilder.SetDBNow(IDTypeEntity.FieldModifiedOn);

            // Only SqlServer and Access with identity on take the key from the insert result. For
            // example, Oracle with Identity and ReturnId returns the sequence value fetched above,
            // and Oracle without ReturnId returns an empty string.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }
        #endregion

        #region public int UpdateEntity(IDTypeEntity iDTypeEntity) 修改一个证件类型
        /// <summary>
        /// 修改一个证件类型
        /// </summary>
        /// <param name="iDTypeEntity">IDTypeEntity</param>
        /// <returns>影响的行数</returns>
        public int UpdateEntity(IDTypeEntity iDTypeEntity)
        {
            // Built without the identity flags, since an update never sets the key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);

            // Uses the same business columns as the insert; the creation audit columns are left as
            // stored.
            this.SetEntity(sqlBuilder, iDTypeEntity);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(IDTypeEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(IDTypeEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(IDTypeEntity.FieldModifiedOn);
            // Restricts the update to the row with the entity's Id, so Id must be set before
            // calling.
            sqlBuilder.SetWhere(IDTypeEntity.FieldId, iDTypeEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, IDTypeEntity iDTypeEntity) 写入实体信息
        /// <summary>
        /// 写入实体信息
        /// </summary>
        /// <param name="sqlBuilder">用于操作的SqlBuilder对象</param>
        /// <param name="iDTypeEntity">IDTypeEntity</param>
        private void SetEntity(SQLBuilder sqlBuilder, IDTypeEntity iDTypeEntity)
        {
            // Key and audit columns are not written here, so the callers can treat insert and
            // update differently.
            sqlBuilder.SetValue(IDTypeEntity.FieldCode, iDTypeEntity.Code);
            sqlBuilder.SetValue(IDTypeEntity.FieldName, iDTypeEntity.Name);
            sqlBuilder.SetValue(IDTypeEntity.FieldType, iDTypeEntity.Type);

            sqlBuilder.SetValue(IDTypeEntity.FieldEnabled, iDTypeEntity.Enabled);
            sqlBuilder.SetValue(IDTypeEntity.FieldDeletionStateCode, iDTypeEntity.DeletionStateCode);
            sqlBuilder.SetValue(IDTypeEntity.FieldSortCode, iDTypeEntity.SortCode);
            sqlBuilder.SetValue(IDTypeEntity.FieldDescription, iDTypeEntity.Description);

        }
        #endregion

        #region public int Delete(int id) 删除
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">编号</param>
        public int Delete(int id)
        {
            // Wraps the id in a one-element condition array for the base Delete, matching on the
            // Id column.
            return this.Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(IDTypeEntity.FieldId, id) });
        }
        #endregion

        #endregion


        #region public string GetUpdateLog(IDTypeEntity newEntity) 获取日志
        /// <summary>
        ///  获取日志
        /// </summary> 
        /// <param name="newEntity">最新的实体</param>
        /// <returns>日志</returns>
        public string GetUpdateLog(IDTypeEntity newEntity)
        {
            // Reads the stored row by the new entity's Id. The Id goes through the string overload
            // and is parsed back to an int.
            IDTypeEntity oldEntity = this.GetEntity(newEntity.Id.ToString());

            StringBuilder sb = new StringBuilder();
            // Both variables are declared as IDTypeEntity, so the types differ only when one of
            // them is a derived type.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                //类型可以转换
                if (!oldEntity.Equals(newEntity))
                {
                    //对象不一样
                    PropertyInfo[] properties = typeof(IDTypeEntity).GetProperties();
                    // Every public property of IDTypeEntity goes to BuildUpdateLog, with
                    // GetPropertyName supplying its display name. The pieces are joined in the
                    // order reflection returns them.
                    for (int i = 0; i < properties.Length; i++)
                    {

                        object oldValue = properties[i].GetValue(oldEntity, null);
                        object newValue = properties[i].GetValue(newEntity, null);

                        sb.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                    }
                }
            }
            // The result is empty when the types differ or when Equals reports the two entities as
            // equal.
            return sb.ToString();
        }
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter) 获取日志
        /// <summary>
        ///  获取日志
        /// </summary> 
        /// <param name="id">编号</param>
        /// <param name="parameter">参数</param>
        /// <returns>日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // A blank entity is made only to look up the display name for the key.
            IDTypeEntity entity = new IDTypeEntity();
            // The old value is read from the stored row through the base GetProperty, so this must
            // run before the new value is saved.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;

            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion


        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) 获取日志
        /// <summary>
        ///  获取日志
        /// </summary> 
        /// <param name="id">编号</param>
        /// <param name="parameters">参数</param>
        /// <returns>日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the whole stored row once, instead of reading it again for each parameter.
            IDTypeEntity oldEntity = this.GetEntity(id);

            StringBuilder sb = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {

                // Each key must be a public property name of the entity; otherwise GetProperty
                // returns null and GetValue throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;

                // Log pieces are appended in the order of the parameter list.
                sb.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return sb.ToString();
        }
        #endregion
    }
}
