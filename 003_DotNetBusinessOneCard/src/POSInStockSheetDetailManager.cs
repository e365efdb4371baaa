/*
 * Reads and writes rows of a POS in-stock sheet detail table through the inherited BaseManager
 * helpers and SQLBuilder, keyed by a string Id. The constructors set the table name, the "Id"
 * primary key and the identity flag, and can also attach a database helper, the logged-in user and
 * an option table. Add and Update delegate to AddEntity and UpdateEntity, which share SetEntity
 * for the business columns and then stamp the audit columns. AddEntity switches Identity off on
 * the instance, so each insert writes its key from the entity or from BaseBusinessLogic.NewGuid
 * and returns that key. The GetUpdateLog overloads compare stored and new values by reflection
 * through BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// POSInStockSheetDetailManager
    /// </summary>
    public class POSInStockSheetDetailManager : BaseManager, IBaseManager
    {
        public POSInStockSheetDetailManager()
        {
            // The table name and the identity flag come from static members of the entity, and the
            // constructors that chain here inherit both.
            CurrentTableName = POSInStockSheetDetailEntity.TableName;
            this.PrimaryKey = "Id";
            Identity = POSInStockSheetDetailEntity.keyIsIdentity;
        }

        /// <param name="tableName">创建自定义表名的数据库管理</param>
        public POSInStockSheetDetailManager(String tableName)
        {
            // This constructor does not chain to the parameterless one, so it repeats the key and
            // identity setup itself, using the caller's table name.
            CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            Identity = POSInStockSheetDetailEntity.keyIsIdentity;
        }

        /// <param name="dbHelper">外部数据库访问类入口</param>
        public POSInStockSheetDetailManager(IDbHelper dbHelper)
        : this()
        {
            this.DbHelper = dbHelper;
        }

        /// <param name="userInfo">登录用户信息</param>
        public POSInStockSheetDetailManager(BaseUserInfo userInfo)
        : this()
        {
            this.UserInfo = userInfo;
        }

        /// <param name="dbHelper">外部数据库访问类入口</param>
        /// <param name="userInfo">登录用户信息</param>
        public POSInStockSheetDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo)
        : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <param name="dbHelper">外部数据库访问类入口</param>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tableName">创建自定义表名的数据库管理</param>
        public POSInStockSheetDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, String tableName)
        : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so this table name replaces the default table
            // set by the parameterless one.
            CurrentTableName = tableName;
        }

        /// <param name="dbHelper">外部数据库访问类入口</param>
        /// <param name="userInfo">登录用户信息</param>
        public POSInStockSheetDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
        : this(dbHelper, userInfo)
        {
            // Keeps the option table on the instance; the rest of the setup matches the
            // two-argument constructor.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="pOSInStockSheetDetailEntity">记录数据</param>
        public string Add(POSInStockSheetDetailEntity pOSInStockSheetDetailEntity)
        {
            return this.AddEntity(pOSInStockSheetDetailEntity);
        }

        /// <summary>
        /// 增加记录，带返回记录标志位和自动增加型的主键
        /// </summary>
        /// <param name="pOSInStockSheetDetailEntity">记录数据</param>
        /// <param name="identity">自动增加型的主键</param>
        /// <param name="returnId">返回记录列值</param>
        public string Add(POSInStockSheetDetailEntity pOSInStockSheetDetailEntity, bool identity, bool returnId)
        {
            // The identity argument is overwritten as soon as AddEntity sets Identity to false.
            // ReturnId still reaches the SQLBuilder and stays on the instance.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(pOSInStockSheetDetailEntity);
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="pOSInStockSheetDetailEntity">记录数据</param>
        public int Update(POSInStockSheetDetailEntity pOSInStockSheetDetailEntity)
        {
            return this.UpdateEntity(pOSInStockSheetDetailEntity);
        }

        #region public POSInStockSheetDetailEntity GetEntity(id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>实体POSInStockSheetDetailEntity</returns>
        public POSInStockSheetDetailEntity GetEntity(string id)
        {
            // The id goes into the Id filter as text with no parsing, so any string, including an
            // empty one, is used as given.
            POSInStockSheetDetailEntity pOSInStockSheetDetailEntity = new POSInStockSheetDetailEntity(GetDataTable(new KeyValuePair<string, object>(POSInStockSheetDetailEntity.FieldId, id)));
            return pOSInStockSheetDetailEntity;
        }

        #endregion

        #region public POSInStockSheetDetailEntity GetEntityByCode(code) 
        /// <summary>
        /// 按代码获取实体POSInStockSheetDetailEntity
        /// </summary>
        /// <param name="code">代码值</param>
        /// <returns>返回实体</returns>
        public POSInStockSheetDetailEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but the filter matches the Code column.
            POSInStockSheetDetailEntity pOSInStockSheetDetailEntity = new POSInStockSheetDetailEntity(GetDataTable(new KeyValuePair<string, object>(POSInStockSheetDetailEntity.FieldCode, code)));
            return pOSInStockSheetDetailEntity;
        }

        #endregion

        #region public string AddEntity(pOSInStockSheetDetailEntity) 
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="pOSInStockSheetDetailEntity">记录数据</param>
        public string AddEntity(POSInStockSheetDetailEntity pOSInStockSheetDetailEntity)
        {
            string result = string.Empty;

            // Setting Identity to false here means neither keyIsIdentity nor the identity argument
            // of Add reaches the builder. The flag also stays false on this manager after the
            // call.
            Identity = false;

            // Both null and 0 count as an unset SortCode and are replaced by the next value from
            // BaseClass.GetSequence; any other value is kept.
            if ((pOSInStockSheetDetailEntity.SortCode == null) || (pOSInStockSheetDetailEntity.SortCode == 0))
            {
                pOSInStockSheetDetailEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // A caller-supplied Id becomes the result. An empty Id also passes this test: result
            // becomes "", and the check below then replaces it.
            if (pOSInStockSheetDetailEntity.Id != null)
            {
                result = pOSInStockSheetDetailEntity.Id.ToString();
            }

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, ReturnId);

            sqlBuilder.BeginInsert(CurrentTableName, POSInStockSheetDetailEntity.FieldId);
            if (!this.Identity)
            {
                // A null or empty Id is replaced by a value from BaseBusinessLogic.NewGuid, which
                // becomes both the stored key and the return value. For example, Id "" ends up as
                // the new value on both. A non-empty Id is written unchanged.
                if (string.IsNullOrEmpty(pOSInStockSheetDetailEntity.Id))
                {
                    result = BaseBusinessLogic.NewGuid();
                    pOSInStockSheetDetailEntity.Id = result;
                }
                sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldId, pOSInStockSheetDetailEntity.Id);
            }
            else
            {
                if ((!this.ReturnId) && ((DbHelper.CurrentDbType == CurrentDbType.Oracle) || (DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(POSInStockSheetDetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(POSInStockSheetDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && ((DbHelper.CurrentDbType == CurrentDbType.Oracle) || (DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
                    {
                        if (string.IsNullOrEmpty(pOSInStockSheetDetailEntity.Id))
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            pOSInStockSheetDetailEntity.Id = result;
                        }
                        sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldId, pOSInStockSheetDetailEntity.Id);
                    }
                }
            }

            // SetEntity writes business columns only, never Id or audit columns, so the same call
            // serves insert and update.
            SetEntity(sqlBuilder, pOSInStockSheetDetailEntity);

            // Creator and modifier columns are filled only when a user is attached. Both
            // timestamps come from the database clock through SetDBNow.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(POSInStockSheetDetailEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(POSInStockSheetDetailEntity.FieldModifiedOn);

            // Identity was set false above, so the else branch runs and EndInsert's return value
            // is dropped. The method returns the Id that was written.
            if (Identity && ((DbHelper.CurrentDbType == CurrentDbType.MySql) || (DbHelper.CurrentDbType == CurrentDbType.SQLite)))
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

        #region public int UpdateEntity(pOSInStockSheetDetailEntity) 
        /// <summary>
        /// Updates the row whose Id equals the entity's Id and returns what EndUpdate returns.
        /// Creator columns keep their insert values, while ModifiedOn and, when a user is attached,
        /// the modifier columns are refreshed.
        /// </summary>
        public int UpdateEntity(POSInStockSheetDetailEntity pOSInStockSheetDetailEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);

            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, pOSInStockSheetDetailEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(POSInStockSheetDetailEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(POSInStockSheetDetailEntity.FieldId, pOSInStockSheetDetailEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        #endregion

        #region private void SetEntity(sqlBuilder, pOSInStockSheetDetailEntity) 
        /// <summary>
        /// Maps each business property to its column. A column added here is saved by both
        /// AddEntity and UpdateEntity.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, POSInStockSheetDetailEntity pOSInStockSheetDetailEntity)
        {
            sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldCode, pOSInStockSheetDetailEntity.Code);
            sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldName, pOSInStockSheetDetailEntity.Name);
            sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldMainID, pOSInStockSheetDetailEntity.MainID);
            sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldKindno, pOSInStockSheetDetailEntity.Kindno);
            sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldNum, pOSInStockSheetDetailEntity.Num);
            sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldQrCode, pOSInStockSheetDetailEntity.QrCode);
            sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldDescription, pOSInStockSheetDetailEntity.Description);
            sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldEnabled, pOSInStockSheetDetailEntity.Enabled);
            sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldDeletionStateCode, pOSInStockSheetDetailEntity.DeletionStateCode);
            sqlBuilder.SetValue(POSInStockSheetDetailEntity.FieldSortCode, pOSInStockSheetDetailEntity.SortCode);
        }

        #endregion

        #region public int Delete(id) 
        /// <summary>
        /// Deletes through the inherited Delete overload, filtering on Id with the text exactly as
        /// given.
        /// </summary>
        public int Delete(string id)
        {
            return Delete(new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>(POSInStockSheetDetailEntity.FieldId, id)
            });
        }

        #endregion

        #region public string GetUpdateLog(pOSInStockSheetDetailEntity) 
        /// <summary>
        /// 更新日志,对新旧实体进行判断。
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>返回更改日志</returns>
        public string GetUpdateLog(POSInStockSheetDetailEntity newEntity)
        {
            // The stored row is loaded by newEntity.Id as text, with no conversion.
            POSInStockSheetDetailEntity oldEntity = GetEntity(newEntity.Id);

            StringBuilder updateLog = new StringBuilder();
            // oldEntity is always exactly POSInStockSheetDetailEntity, so if newEntity is of a
            // derived type the log comes back empty.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // When Equals reports the two as equal the result is empty. Otherwise every public
                // property is passed to BuildUpdateLog in GetProperties order, together with its
                // display name from GetPropertyName.
                if (!oldEntity.Equals(newEntity))
                {
                    // 取对象数据
                    PropertyInfo[] newProperties = typeof(POSInStockSheetDetailEntity).GetProperties();
                    for (int i = 0; i < newProperties.Length; i++)
                    {
                        object oldValue = newProperties[i].GetValue(oldEntity, null);
                        object newValue = newProperties[i].GetValue(newEntity, null);

                        updateLog.Append(BuildUpdateLog(newProperties[i].Name, newEntity.GetPropertyName(newProperties[i].Name), oldValue, newValue));
                    }
                }
            }

            return updateLog.ToString();
        }

        #endregion

        #region public string GetUpdateLog(id, parameter) 
        /// <summary>
        /// 更新日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">更新参数</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // A blank entity is built only to look up the key's display name. The old value comes
            // from the inherited GetProperty for this id and key.
            POSInStockSheetDetailEntity pOSInStockSheetDetailEntity = new POSInStockSheetDetailEntity();

            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, pOSInStockSheetDetailEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        #endregion

        #region public string GetUpdateLog(id, parameters) 
        /// <summary>
        /// 更新日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">更新参数数组</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The stored row is loaded once for all keys. An empty list returns an empty string.
            POSInStockSheetDetailEntity oldEntity = GetEntity(id);

            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Type.GetProperty is case-sensitive and returns null for an unknown name, so a
                // key that does not exactly match a property throws NullReferenceException here.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }

            return updateLog.ToString();
        }

        #endregion
    }
}
