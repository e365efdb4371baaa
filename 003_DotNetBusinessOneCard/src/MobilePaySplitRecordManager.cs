/*
 * Reads and writes rows of a mobile-pay split record table through the inherited BaseManager
 * helpers and SQLBuilder, keyed by an integer Id. The constructors fix the table name, the "Id"
 * primary key and the identity flag, and can also attach a database helper, the logged-in user and
 * an option table. Add and Update pass straight to AddEntity and UpdateEntity. Both of those call
 * SetEntity for the business columns and then stamp the audit columns with the user and the
 * database clock. Identity and ReturnId live on the instance, so flags set by one Add call steer
 * every later insert on the same manager. The GetUpdateLog overloads read stored values and new
 * ones by reflection and join what BuildUpdateLog returns for each pair.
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
    /// MobilePaySplitRecordManager
    /// </summary>
    public class MobilePaySplitRecordManager : BaseManager, IBaseManager
    {
        public MobilePaySplitRecordManager()
        {
            // The table name and the identity flag come from static members of the entity, and the
            // constructors that chain here inherit both.
            CurrentTableName = MobilePaySplitRecordEntity.TableName;
            this.PrimaryKey = "Id";
            Identity = MobilePaySplitRecordEntity.keyIsIdentity;
        }

        /// <param name="tableName">创建自定义表名的数据库管理</param>
        public MobilePaySplitRecordManager(String tableName)
        {
            // This constructor does not chain to the parameterless one, so it repeats the primary
            // key and identity setup itself, using the caller's table name.
            CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            Identity = MobilePaySplitRecordEntity.keyIsIdentity;
        }

        /// <param name="dbHelper">外部数据库访问类入口</param>
        public MobilePaySplitRecordManager(IDbHelper dbHelper)
        : this()
        {
            // Runs after the parameterless constructor, so the table defaults are already in place
            // when the helper is attached.
            this.DbHelper = dbHelper;
        }

        /// <param name="userInfo">登录用户信息</param>
        public MobilePaySplitRecordManager(BaseUserInfo userInfo)
        : this()
        {
            this.UserInfo = userInfo;
        }

        /// <param name="dbHelper">外部数据库访问类入口</param>
        /// <param name="userInfo">登录用户信息</param>
        public MobilePaySplitRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
        : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <param name="dbHelper">外部数据库访问类入口</param>
        /// <param name="userInfo">登录用户信息</param>
        /// <param name="tableName">创建自定义表名的数据库管理</param>
        public MobilePaySplitRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, String tableName)
        : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so this table name replaces the entity's
            // default table set by the parameterless one.
            CurrentTableName = tableName;
        }

        /// <param name="dbHelper">外部数据库访问类入口</param>
        /// <param name="userInfo">登录用户信息</param>
        public MobilePaySplitRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
        : this(dbHelper, userInfo)
        {
            // Keeps the option table on the instance; the rest of the setup matches the
            // two-argument constructor.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="mobilePaySplitRecordEntity">记录数据</param>
        public string Add(MobilePaySplitRecordEntity mobilePaySplitRecordEntity)
        {
            return this.AddEntity(mobilePaySplitRecordEntity);
        }

        /// <summary>
        /// 增加记录，带返回记录标志位和自动增加型的主键
        /// </summary>
        /// <param name="mobilePaySplitRecordEntity">记录数据</param>
        /// <param name="identity">自动增加型的主键</param>
        /// <param name="returnId">返回记录列值</param>
        public string Add(MobilePaySplitRecordEntity mobilePaySplitRecordEntity, bool identity, bool returnId)
        {
            // These flags stay on the instance after the call, so later Add or AddEntity calls on
            // this manager keep using them until they are set again.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(mobilePaySplitRecordEntity);
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="mobilePaySplitRecordEntity">记录数据</param>
        public int Update(MobilePaySplitRecordEntity mobilePaySplitRecordEntity)
        {
            return this.UpdateEntity(mobilePaySplitRecordEntity);
        }

        #region public MobilePaySplitRecordEntity GetEntity(id)
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>实体MobilePaySplitRecordEntity</returns>
        public MobilePaySplitRecordEntity GetEntity(string id)
        {
            // The id must be integer text: int.Parse throws on null, empty or non-numeric input
            // before any query runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>实体MobilePaySplitRecordEntity</returns>
        public MobilePaySplitRecordEntity GetEntity(int id)
        {
            // Filters the table on the Id column and builds the entity from the resulting
            // DataTable.
            MobilePaySplitRecordEntity mobilePaySplitRecordEntity = new MobilePaySplitRecordEntity(GetDataTable(new KeyValuePair<string, object>(MobilePaySplitRecordEntity.FieldId, id)));
            return mobilePaySplitRecordEntity;
        }

        #endregion

        #region public MobilePaySplitRecordEntity GetEntityByCode(code) 
        /// <summary>
        /// 按代码获取实体MobilePaySplitRecordEntity
        /// </summary>
        /// <param name="code">代码值</param>
        /// <returns>返回实体</returns>
        public MobilePaySplitRecordEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but the filter matches the Code column against the
            // given text.
            MobilePaySplitRecordEntity mobilePaySplitRecordEntity = new MobilePaySplitRecordEntity(GetDataTable(new KeyValuePair<string, object>(MobilePaySplitRecordEntity.FieldCode, code)));
            return mobilePaySplitRecordEntity;
        }

        #endregion

        #region public string AddEntity(mobilePaySplitRecordEntity) 
        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="mobilePaySplitRecordEntity">记录数据</param>
        public string AddEntity(MobilePaySplitRecordEntity mobilePaySplitRecordEntity)
        {
            string result = string.Empty;
            // Both null and 0 count as an unset SortCode and are replaced by the next value from
            // BaseClass.GetSequence for this table; any other value is kept.
            if ((mobilePaySplitRecordEntity.SortCode == null) || (mobilePaySplitRecordEntity.SortCode == 0))
            {
                mobilePaySplitRecordEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // The builder is given the current Identity and ReturnId, and the branches below test
            // the same two flags to decide how the key is written.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, ReturnId);

            sqlBuilder.BeginInsert(CurrentTableName, MobilePaySplitRecordEntity.FieldId);
            // Without identity keys the caller's Id is written as it is. On this path result is
            // never assigned, so the method returns an empty string.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldId, mobilePaySplitRecordEntity.Id);
            }
            else
            {
                // On Oracle or SQL Server without ReturnId, the database sequence fills Id inside
                // the INSERT itself. For a table named abc, the formula reads SEQ_ABC.NEXTVAL on
                // Oracle or NEXT VALUE FOR SEQ_ABC on SQL Server. The new key is not read back, so
                // result stays empty.
                if ((!this.ReturnId) && ((DbHelper.CurrentDbType == CurrentDbType.Oracle) || (DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(MobilePaySplitRecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(MobilePaySplitRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached when ReturnId is set or the database is neither Oracle nor SQL
                    // Server. Only Oracle and SQL Server write a key here; on the other databases
                    // the Id column is left out of the insert.
                    if (Identity && ((DbHelper.CurrentDbType == CurrentDbType.Oracle) || (DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
                    {
                        // A caller-supplied Id is kept and written, and result stays empty. Only a
                        // null Id draws a number from BaseSequenceManager, and that number is both
                        // stored and returned.
                        if (mobilePaySplitRecordEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // This parse expects numeric text from the sequence manager; any other
                            // text throws before the row is inserted.
                            mobilePaySplitRecordEntity.Id = int.Parse(result);
                        }
                        sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldId, mobilePaySplitRecordEntity.Id);
                    }
                }
            }

            // SetEntity writes business columns only, never Id or audit columns, which is why the
            // same call serves both insert and update.
            SetEntity(sqlBuilder, mobilePaySplitRecordEntity);

            // Creator and modifier columns are filled only when a user is attached. CreateOn and
            // ModifiedOn are always set through SetDBNow, so they come from the database clock
            // rather than the application's.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitRecordEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitRecordEntity.FieldModifiedOn);

            // With identity keys on MySQL or SQLite the database assigns the Id, and the value
            // EndInsert returns becomes the method's result as text. Every other path discards
            // EndInsert's return value.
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

        #region public int UpdateEntity(mobilePaySplitRecordEntity) 
        /// <summary>
        /// Updates the row whose Id equals the entity's Id and returns what EndUpdate returns.
        /// Creator columns are not written, so they keep their insert values, while ModifiedOn and,
        /// when a user is attached, the modifier columns are refreshed.
        /// </summary>
        public int UpdateEntity(MobilePaySplitRecordEntity mobilePaySplitRecordEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);

            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, mobilePaySplitRecordEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(MobilePaySplitRecordEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(MobilePaySplitRecordEntity.FieldId, mobilePaySplitRecordEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        #endregion

        #region private void SetEntity(sqlBuilder, mobilePaySplitRecordEntity) 
        /// <summary>
        /// Maps each business property to its column. A column added here is saved by both
        /// AddEntity and UpdateEntity.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, MobilePaySplitRecordEntity mobilePaySplitRecordEntity)
        {
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldCode, mobilePaySplitRecordEntity.Code);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldName, mobilePaySplitRecordEntity.Name);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldOrderno, mobilePaySplitRecordEntity.Orderno);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldSaleDt, mobilePaySplitRecordEntity.SaleDt);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldKindNo, mobilePaySplitRecordEntity.KindNo);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldCardno, mobilePaySplitRecordEntity.Cardno);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldValidateDT1, mobilePaySplitRecordEntity.ValidateDT1);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldValidateDT2, mobilePaySplitRecordEntity.ValidateDT2);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldAllMoney, mobilePaySplitRecordEntity.AllMoney);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldSplitAccpuntID, mobilePaySplitRecordEntity.SplitAccpuntID);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldSplitAccpunt, mobilePaySplitRecordEntity.SplitAccpunt);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldPayMoney, mobilePaySplitRecordEntity.PayMoney);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldPayForm, mobilePaySplitRecordEntity.PayForm);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldPayID, mobilePaySplitRecordEntity.PayID);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldPayBillMoney, mobilePaySplitRecordEntity.PayBillMoney);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldTransaction_id, mobilePaySplitRecordEntity.Transaction_id);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldOut_order_no, mobilePaySplitRecordEntity.Out_order_no);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldOperState, mobilePaySplitRecordEntity.OperState);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldApplyID, mobilePaySplitRecordEntity.ApplyID);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldDes, mobilePaySplitRecordEntity.Des);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldOut_order_no2, mobilePaySplitRecordEntity.Out_order_no2);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldDeletionStateCode, mobilePaySplitRecordEntity.DeletionStateCode);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldSortCode, mobilePaySplitRecordEntity.SortCode);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldDescription, mobilePaySplitRecordEntity.Description);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldEnabled, mobilePaySplitRecordEntity.Enabled);
            sqlBuilder.SetValue(MobilePaySplitRecordEntity.FieldDetail_id, mobilePaySplitRecordEntity.Detail_id);
        }

        #endregion

        #region public int Delete(id) 
        /// <summary>
        /// Deletes through the inherited Delete overload, using a one-element filter on the Id
        /// column.
        /// </summary>
        public int Delete(int id)
        {
            return Delete(new KeyValuePair<string, object>[]
            {
                new KeyValuePair<string, object>(MobilePaySplitRecordEntity.FieldId, id)
            });
        }

        #endregion

        #region public string GetUpdateLog(mobilePaySplitRecordEntity) 
        /// <summary>
        /// 更新日志,对新旧实体进行判断。
        /// </summary>
        /// <param name="newEntity">新实体</param>
        /// <returns>返回更改日志</returns>
        public string GetUpdateLog(MobilePaySplitRecordEntity newEntity)
        {
            // The stored row is loaded through the string overload, so newEntity.Id must have a
            // value: a null Id turns into an empty string, which int.Parse rejects.
            MobilePaySplitRecordEntity oldEntity = GetEntity(newEntity.Id.ToString());

            StringBuilder updateLog = new StringBuilder();
            // oldEntity is always exactly MobilePaySplitRecordEntity, so if newEntity is of a
            // derived type the log comes back empty.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // When Equals reports the two as equal the result is an empty string. Otherwise
                // every public property is handed to BuildUpdateLog, which decides what each
                // old/new pair adds.
                if (!oldEntity.Equals(newEntity))
                {
                    // 取对象数据
                    PropertyInfo[] newProperties = typeof(MobilePaySplitRecordEntity).GetProperties();
                    for (int i = 0; i < newProperties.Length; i++)
                    {
                        object oldValue = newProperties[i].GetValue(oldEntity, null);
                        object newValue = newProperties[i].GetValue(newEntity, null);

                        // Fragments are appended in the order GetProperties returns them, each
                        // with the raw property name and the display name from GetPropertyName.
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
            // from the inherited GetProperty for this id and key, so the key serves as both a
            // column name and a property name.
            MobilePaySplitRecordEntity mobilePaySplitRecordEntity = new MobilePaySplitRecordEntity();

            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, mobilePaySplitRecordEntity.GetPropertyName(parameter.Key), oldValue, newValue);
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
            MobilePaySplitRecordEntity oldEntity = GetEntity(id);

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
