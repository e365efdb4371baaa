/*
 * Stores and reads CaiDanModulePic rows in a table that defaults to
 * CaiDanModulePicEntity.TableName and can be replaced through a constructor. Both Add overloads
 * lead into AddEntity, which fills an unset SortCode, picks how the Id column is filled from
 * Identity, ReturnId and the database type, writes the columns listed in SetEntity, adds creator
 * and modifier stamps, and runs the insert. UpdateEntity writes the same column list plus modifier
 * stamps and matches on Id. GetEntity and GetEntityByCode filter GetDataTable on one column, and
 * the GetUpdateLog overloads feed stored and new values to BuildUpdateLog. The Identity and
 * ReturnId flags live on the instance and persist between calls.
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
    /// CaiDanModulePic
    /// </summary>
    public class CaiDanModulePicManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Sets the table, the key column "Id" and the Identity flag; the other constructors chain
        /// here, except the tableName one, which repeats the settings itself.
        /// </summary>
        public CaiDanModulePicManager()
        {
            CurrentTableName = CaiDanModulePicEntity.TableName;
            PrimaryKey = "Id";
            Identity = CaiDanModulePicEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name=“tableName”>表名，替代默认表名</param>
        public CaiDanModulePicManager(string tableName)
        {
            // Replaces the default table name; the key and the flag are set here again because
            // this constructor does not chain to this().
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = CaiDanModulePicEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name=“dbHelper”>数据访问</param>
        public CaiDanModulePicManager(IDbHelper dbHelper) : this()
        {
            // The default constructor has already set the table, key and flag before the helper is
            // stored.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 带一个参数的构造
        /// </summary>
        /// <param name="userInfo"></param>
        public CaiDanModulePicManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name=“dbHelper”>数据访问</param>
        /// <param name="userInfo"></param>
        public CaiDanModulePicManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            // The chain runs this(), then this(dbHelper), then stores the user.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name=“dbHelper”>数据访问</param>
        /// <param name="userInfo"></param>
        /// <param name="tableName">表名，替代默认表名</param>
        public CaiDanModulePicManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Set last, so it overrides the default table name chosen by this().
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name=“dbHelper”>数据访问</param>
        /// <param name="userInfo"></param>
        /// <param name="dtOptionInfo"></param>
        public CaiDanModulePicManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        /// <summary>
        /// 增
        /// </summary>
        /// <param name="caiDanModulePicEntity"></param>
        /// <returns></returns>

        public string Add(CaiDanModulePicEntity caiDanModulePicEntity)
        {
            // Inserts with the manager's current Identity and ReturnId flags.
            return AddEntity(caiDanModulePicEntity);
        }

        /// <summary>
        /// The flags set here stay on the instance and govern later inserts too, not just this one.
        /// </summary>
        public string Add(CaiDanModulePicEntity caiDanModulePicEntity, bool identity, bool returnId)
        {
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(caiDanModulePicEntity);
        }

        /// <summary>
        /// 改
        /// </summary>
        /// <param name="caiDanModulePicEntity"></param>
        /// <returns></returns>
        public int Update(CaiDanModulePicEntity caiDanModulePicEntity)
        {
            return UpdateEntity(caiDanModulePicEntity);
        }

        /// <summary>
        /// 查获取实体
        /// </summary>
        /// <param name="id"> 主键</param>
        /// <returns>实体</returns>
        public CaiDanModulePicEntity GetEntity(string id)
        {
            // "12" parses to 12; null or a non-numeric string throws before any query runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 查获取实体
        /// </summary>
        /// <param name="id"> 主键</param>
        /// <returns>实体</returns>
        public CaiDanModulePicEntity GetEntity(int id)
        {
            
                // Filters on Id and lets the entity constructor read its values from the returned
                // table.
                CaiDanModulePicEntity caiDanModulePicEntity = new CaiDanModulePicEntity(GetDataTable(new KeyValuePair<string, object>(CaiDanModulePicEntity.FieldId, id)));
                return caiDanModulePicEntity;
           
        }
        /// <summary>
        /// 按Code查获取实体
        /// </summary>
        /// <param name="code"> 编码</param>
        /// <returns>实体</returns>
        public CaiDanModulePicEntity GetEntityByCode(string code)
        {
            // Same pattern as GetEntity, but the filter column is Code.
            CaiDanModulePicEntity caiDanModulePicEntity = new CaiDanModulePicEntity(GetDataTable(new KeyValuePair<string, object>(CaiDanModulePicEntity.FieldCode, code)));
            return caiDanModulePicEntity;
        }

    	/// <summary>
    	/// 添加实体
    	/// </summary>
    	/// <param name="caiDanModulePicEntity">实体</param>
    	/// <returns>主键</returns>
        public string AddEntity(CaiDanModulePicEntity caiDanModulePicEntity)
        {
            // Left as "" unless an Oracle/DB2 sequence value is fetched or a SQL Server/Access
            // identity insert returns the key.
            string result = string.Empty;
            // A null or zero SortCode is treated as missing and replaced by the next value that
            // BaseClass.GetSequence gives for this table.
            if (caiDanModulePicEntity.SortCode == null || caiDanModulePicEntity.SortCode == 0)
            {
                // 取得下一个编号
                caiDanModulePicEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, CaiDanModulePicEntity.FieldId);
            // 是否是自增长
            if (!Identity)
            {
                // Non-identity inserts write the caller's Id unchanged.
                sqlBuilder.SetValue(CaiDanModulePicEntity.FieldId, caiDanModulePicEntity.Id);
            }
            else
            {
                // 是否是Oracle自增长的一种实现
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    // Without ReturnId the key comes from a sequence formula evaluated in the
                    // INSERT, so nothing is returned.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // Table "Pic" would give SEQ_PIC.NEXTVAL; the upper-cased sequence must
                        // exist on the Oracle side.
                        sqlBuilder.SetFormula(CaiDanModulePicEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // DB2 equivalent, e.g. NEXT VALUE FOR SEQ_PIC.
                        sqlBuilder.SetFormula(CaiDanModulePicEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // 如果主键为NULL则取序列值 对Sybase不适用
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // Oracle/DB2 with ReturnId: a missing Id is drawn from BaseSequenceManager
                        // beforehand so the new key is known to the caller; other database types
                        // skip this branch and leave Id to the database.
                        if (caiDanModulePicEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                var baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                //取得下一个编号
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // A sequence string "300" sets Id to 300, and the same string is what
                            // the method returns.
                            caiDanModulePicEntity.Id = int.Parse(result);
                        }
                        // Written whether the Id was fetched or supplied; a supplied Id leaves
                        // result empty.
                        sqlBuilder.SetValue(CaiDanModulePicEntity.FieldId, caiDanModulePicEntity.Id);
                    }
                }
            }
            // The columns listed in SetEntity follow the key column.
            SetEntity(sqlBuilder, caiDanModulePicEntity);
            // User columns are written only when UserInfo is present, while timestamps are always
            // set.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CaiDanModulePicEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(CaiDanModulePicEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CaiDanModulePicEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CaiDanModulePicEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CaiDanModulePicEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CaiDanModulePicEntity.FieldModifiedOn);
            // SQL Server and Access identity inserts return the generated key from EndInsert,
            // converted to text.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }

    	/// <summary>
    	/// 更新实体
    	/// </summary>
    	/// <param name="caiDanModulePicEntity">实体</param>
    	/// <returns>影响行数</returns>
        public int UpdateEntity(CaiDanModulePicEntity caiDanModulePicEntity)
        {
            // No identity flags are needed since an update returns only a row count.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Writes all mapped columns, so unset entity fields overwrite stored values; creator
            // columns stay untouched.
            SetEntity(sqlBuilder, caiDanModulePicEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CaiDanModulePicEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CaiDanModulePicEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CaiDanModulePicEntity.FieldModifiedOn);
            // Matches on the entity's Id, and EndUpdate returns how many rows changed.
            sqlBuilder.SetWhere(CaiDanModulePicEntity.FieldId, caiDanModulePicEntity.Id);
            return sqlBuilder.EndUpdate();
        }

    	/// <summary>
    	/// 设置实体
    	/// </summary>
    	/// <param name="sqlBuilder">Sql生成器</param>
    	/// <param name="caiDanModulePicEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, CaiDanModulePicEntity caiDanModulePicEntity)
        {
            // The single column list for both insert and update; Id and the audit columns are set
            // by the callers.
            sqlBuilder.SetValue(CaiDanModulePicEntity.FieldCode, caiDanModulePicEntity.Code);
            sqlBuilder.SetValue(CaiDanModulePicEntity.FieldName, caiDanModulePicEntity.Name);
            sqlBuilder.SetValue(CaiDanModulePicEntity.FieldModuleID, caiDanModulePicEntity.ModuleID);
            sqlBuilder.SetValue(CaiDanModulePicEntity.FieldModuleNM, caiDanModulePicEntity.ModuleNM);
            sqlBuilder.SetValue(CaiDanModulePicEntity.FieldTaxcode, caiDanModulePicEntity.Taxcode);
            sqlBuilder.SetValue(CaiDanModulePicEntity.FieldSortCode, caiDanModulePicEntity.SortCode);
            sqlBuilder.SetValue(CaiDanModulePicEntity.FieldDeletionStateCode, caiDanModulePicEntity.DeletionStateCode);
            sqlBuilder.SetValue(CaiDanModulePicEntity.FieldEnabled, caiDanModulePicEntity.Enabled);
            sqlBuilder.SetValue(CaiDanModulePicEntity.FieldDescription, caiDanModulePicEntity.Description);
        }




    	/// <summary>
    	/// 删除实体
    	/// </summary>
        public int Delete(int id)
        {
            // Removes rows whose Id equals the argument through the base Delete.
            return Delete(new KeyValuePair<string, object>(CaiDanModulePicEntity.FieldId, id));
        }
        #region public string GetUpdateLog(CaiDanModulePicEntity newEntity) 取实体有变化的内容
        /// <summary>
        /// 取实体有变化的内容
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(CaiDanModulePicEntity newEntity)
        {
            CaiDanModulePicEntity oldEntity;
            // A null Id turns into "" and fails in int.Parse with FormatException.
            oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // A subclass instance fails this exact type check and produces an empty log.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // 判断不相等的字段，并写入更新日志
                if (!oldEntity.Equals(newEntity))
                {
                    // All public properties are sent to BuildUpdateLog, which receives both values
                    // and the display name.
                    PropertyInfo[] properties = typeof(CaiDanModulePicEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object oldProperty = properties[i].GetValue(oldEntity, null);
                        object newProperty = properties[i].GetValue(newEntity, null);
                        updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldProperty, newProperty));
                    }
                }
            }
            return updateLog.ToString();
        }
	#endregion
        #region string GetUpdateLog(string id, KeyValuePair<string, object> parameter) 取实体有变化的内容

        /// <summary>
        /// 取实体有变化的内容
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            //当前表的实体T
            CaiDanModulePicEntity newEntity = new CaiDanModulePicEntity();
            // Reads the stored value through the base GetProperty using the key as given; the new
            // blank entity only supplies the display name.
            object oldProperty = GetProperty(id, parameter.Key);
            object newProperty = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldProperty, newProperty);
        }
    

	#region string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) 取实体有变化的内容
        /// <summary>
        /// 取实体有变化的内容
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            CaiDanModulePicEntity oldEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Keys are resolved as property names by reflection; a key with no matching
                // property throws NullReferenceException.
                object oldProperty = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newProperty = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldProperty, newProperty));
            }
            return updateLog.ToString();
        }
    }
    #endregion
    #endregion
}
