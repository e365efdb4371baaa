/*
 * Inserts, updates, reads, deletes and change-logs rows of the table named by
 * tcardpriceEntity.TableName or a caller-supplied name, mapping its Name, Code, Paymoney,
 * Givemoney, Dealmoney, Enabled, DeletionStateCode, SortCode and Description columns. The
 * constructor chain sets the table, the "Id" key column, the identity flag, DbHelper and UserInfo,
 * and every later call reads that instance state. Inserts and updates share SetEntity for the data
 * columns, while AddEntity alone chooses how the key is supplied for each database type and what
 * string it returns.
 */
using System;
using System.Data;
using System.Text;
using System.Data.Common;
using System.Collections.Generic;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tcardprice业务逻辑类tcardpriceManager 的摘要说明。
    /// </summary>
    public class tcardpriceManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 业务逻辑类tcardpriceManager 的构造函数
        /// </summary>
        public tcardpriceManager()
        {
            // keyIsIdentity from the entity class becomes the default for Identity, which
            // AddEntity reads to decide whether the entity's Id is inserted.
            CurrentTableName = tcardpriceEntity.TableName;
            PrimaryKey = "Id";
            Identity = tcardpriceEntity.keyIsIdentity;
        }

        /// <summary>
        /// 指定表名的构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public tcardpriceManager(string tableName)
        {
            // Replaces only the table; column names still come from tcardpriceEntity, so the named
            // table must have those columns. No DbHelper or UserInfo is set here.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tcardpriceEntity.keyIsIdentity;
        }

        /// <summary>
        /// 自动创建业务逻辑类并指定数据库访问组件的构造函数。
        /// </summary>
        public tcardpriceManager(IDbHelper dbHelper)
            : this()
        {
            // The parameterless constructor runs first, so defaults are in place before the helper
            // is attached.
            DbHelper = dbHelper;
        }

		/// <summary>
        /// 自动创建业务逻辑类并指定操作用户信息的构造函数。
        /// </summary>
        public tcardpriceManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 自动创建业务逻辑类并指定数据库访问组件与操作用户信息的构造函数。
        /// </summary>
        public tcardpriceManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Reached through this(dbHelper), which reaches this(), so defaults, helper and user
            // are set in that order.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 自动创建业务逻辑类并指定数据库访问组件、操作用户信息及表名的构造函数。
        /// </summary>
        public tcardpriceManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Overrides the default table name that the chained constructors already set.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 自动创建业务逻辑类并指定数据库访问组件、操作用户信息及系统功能操作信息的构造函数。
        /// </summary>
        public tcardpriceManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 添加 Add
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <returns>主键</returns>
        public string Add(tcardpriceEntity tcardpriceEntity)
        {
            return AddEntity(tcardpriceEntity);
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="identity">主键自动递增</param>
        /// <param name="returnId">自动返回主键</param>
        /// <returns>主键</returns>
        public string Add(tcardpriceEntity tcardpriceEntity, bool identity, bool returnId)
        {
            // Stored on the instance, so these flags also apply to any later Add on this manager.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tcardpriceEntity);
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <returns>影响行数</returns>
        public int Update(tcardpriceEntity tcardpriceEntity)
        {
            return UpdateEntity(tcardpriceEntity);
        }

        /// <summary>
        /// 获得一行数据的实体
        /// </summary>
        /// <returns></returns>
        public tcardpriceEntity GetEntity(string id)
        {
            // The text is turned into the integer key with int.Parse, which throws on null, empty
            // or non-numeric input.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获得一行数据的实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public tcardpriceEntity GetEntity(int id)
        {
            // The DataTable returned for Id equal to id is handed straight to the entity
            // constructor.
            tcardpriceEntity tcardpriceEntity = new tcardpriceEntity(GetDataTable(new KeyValuePair<string, object>(tcardpriceEntity.FieldId, id)));
            return tcardpriceEntity;
        }

        /// <summary>
        /// 根据编码获得一行数据的实体
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns></returns>
        public tcardpriceEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), filtered on the Code column instead of Id.
            tcardpriceEntity tcardpriceEntity = new tcardpriceEntity(GetDataTable(new KeyValuePair<string, object>(tcardpriceEntity.FieldCode, code)));
            return tcardpriceEntity;
        }


        /// <summary>
        /// 执行添加记录操作
        /// </summary>
        /// <returns>主键</returns>
        public string AddEntity(tcardpriceEntity tcardpriceEntity)
        {
            // Only the identity branches can fill this, so a non-identity insert, or an Oracle/DB2
            // insert that keeps a caller-set Id, returns an empty string.
            string returnValue = string.Empty;
            // A null or zero SortCode is filled from BaseClass.GetSequence before SetEntity runs,
            // and the value lands in the caller's entity.
            if (tcardpriceEntity.SortCode == null || tcardpriceEntity.SortCode == 0)
            {
                tcardpriceEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tcardpriceEntity.FieldId);
            // Non-identity key: the caller's Id is written as given.
            if (Identity == false)
            {
                sqlBuilder.SetValue(tcardpriceEntity.FieldId, tcardpriceEntity.Id);
            }
            else
            {
                // 主键返回类型，返回文本，可以保持系统兼容性，
                if (!ReturnId)
                {
                    // With ReturnId false the key comes from a sequence expression in the INSERT
                    // itself; a table named abc would give SEQ_ABC.NEXTVAL for Oracle or NEXT
                    // VALUE FOR SEQ_ABC for DB2. Other database types set no Id here.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tcardpriceEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tcardpriceEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // With ReturnId true, Oracle and DB2 obtain the key up front so it is both
                    // inserted and returned.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // Only a null Id is filled from BaseSequenceManager; a preset Id is
                        // inserted unchanged and returnValue stays empty. Sequence text that is
                        // not an integer makes int.Parse throw.
                        if (tcardpriceEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                returnValue = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            tcardpriceEntity.Id = int.Parse(returnValue);
                        }
                        sqlBuilder.SetValue(tcardpriceEntity.FieldId, tcardpriceEntity.Id);
                    }

                }
            }
            // Data columns follow the key handling; Id is not among them, so the key chosen above
            // is kept.
            SetEntity(sqlBuilder, tcardpriceEntity);
            // Audit names and ids need a known user; the creation and modification times are set
            // with SetDBNow in every case.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tcardpriceEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tcardpriceEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tcardpriceEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tcardpriceEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tcardpriceEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tcardpriceEntity.FieldModifiedOn);
            // Only SqlServer and Access with an identity key use the value EndInsert returns as
            // the result; elsewhere it is dropped and returnValue comes from the sequence branch
            // or stays empty.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                returnValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return returnValue;
        }
        #endregion

        #region 执行修改记录操作UpdateEntity(tcardpriceEntity tcardpriceEntity)
        /// <summary>
        /// 执行修改记录操作
        /// </summary>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tcardpriceEntity tcardpriceEntity)
        {
			// No identity flags and no SortCode filling here, so a zero or null SortCode is
			// written unchanged.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every column in SetEntity is rewritten from the entity, then only the modifier id,
            // name and time are added; creator columns keep their stored values.
            SetEntity(sqlBuilder, tcardpriceEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tcardpriceEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tcardpriceEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tcardpriceEntity.FieldModifiedOn);
            // Matches the row by the entity's Id, which must therefore hold the key of the row
            // being changed.
            sqlBuilder.SetWhere(tcardpriceEntity.FieldId, tcardpriceEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, tcardpriceEntity tcardpriceEntity)
        /// <summary>
        /// SQL语句生成帮助方法，主键赋值及和修改记录操作一样，最后特殊字段的赋值请在函数中进行处理，严禁把主键的赋值写在此处
        /// </summary>
        /// <param name="sqlBuilder">ＳＱＬ生成器</param>
        /// <param name="tcardpriceEntity">数据实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, tcardpriceEntity tcardpriceEntity)
        {
			// Shared by insert and update so both write the same column list; a column missing
			// here is saved by neither.
			sqlBuilder.SetValue(tcardpriceEntity.FieldName, tcardpriceEntity.Name);
			sqlBuilder.SetValue(tcardpriceEntity.FieldCode, tcardpriceEntity.Code);
			sqlBuilder.SetValue(tcardpriceEntity.FieldPaymoney, tcardpriceEntity.Paymoney);
			sqlBuilder.SetValue(tcardpriceEntity.FieldGivemoney, tcardpriceEntity.Givemoney);
			sqlBuilder.SetValue(tcardpriceEntity.FieldDealmoney, tcardpriceEntity.Dealmoney);
			sqlBuilder.SetValue(tcardpriceEntity.FieldEnabled, tcardpriceEntity.Enabled);
			sqlBuilder.SetValue(tcardpriceEntity.FieldDeletionStateCode, tcardpriceEntity.DeletionStateCode);
			sqlBuilder.SetValue(tcardpriceEntity.FieldSortCode, tcardpriceEntity.SortCode);
			sqlBuilder.SetValue(tcardpriceEntity.FieldDescription, tcardpriceEntity.Description);
        }
        #endregion

        #region 删除Delete(int id)
        /// <summary>
        /// 删除一行数据
        /// </summary>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Hands the Id column and value to the inherited Delete overload that takes a
            // key/value pair.
            return this.Delete(new KeyValuePair<string, object>(tcardpriceEntity.FieldId, id));
        }
        #endregion

        #region 构建记录操作日志时的修改字段值字符串GetUpdateLog(tcardpriceEntity newEntity)
        /// <summary>
        /// 构建记录操作日志时的修改字段值字符串
        /// </summary>
        /// <param name="newEntity">修改后的记录</param>
        /// <returns>修改字段值字符串</returns>
        public string GetUpdateLog(tcardpriceEntity newEntity)
        {
            // newEntity.Id must be set; a null Id turns into an empty string and int.Parse throws
            // while reloading the stored row.
            tcardpriceEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // The comparison is skipped, and an empty string returned, when Equals reports the
            // stored and new entities as equal.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Each public property's old and new values, with the name from GetPropertyName,
                // go to BuildUpdateLog, and the pieces are concatenated.
                PropertyInfo[] properties = typeof(tcardpriceEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }
        #endregion

        #region 构建记录操作日志时的修改字段值字符串GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 构建记录操作日志时的修改字段值字符串
        /// </summary>
        /// <param name="id">修改记录的主键</param>
        /// <param name="parameter">字段名及字段值</param>
        /// <returns>修改字段值字符串</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // A fresh instance serves only to look up the display name; the stored value comes
            // from the inherited GetProperty for this id and key.
            tcardpriceEntity tcardpriceEntity = new tcardpriceEntity();
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tcardpriceEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region 构建记录操作日志时的修改字段值字符串GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 构建记录操作日志时的修改字段值字符串
        /// </summary>
        /// <param name="id">修改记录的主键</param>
        /// <param name="parameters">字段列表</param>
        /// <returns>修改字段值字符串</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tcardpriceEntity tcardpriceEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys are looked up as entity property names by reflection; an unknown name makes
                // GetProperty return null and this line throw.
                object oldValue = tcardpriceEntity.GetType().GetProperty(parameter.Key).GetValue(tcardpriceEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, tcardpriceEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
