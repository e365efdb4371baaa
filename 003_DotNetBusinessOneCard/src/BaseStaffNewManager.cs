/*
 * Maps staff entities to rows of a table whose name defaults to BaseStaffNewEntity.TableName and
 * can be replaced through a constructor. Inserts go through AddEntity, which fills a missing
 * SortCode, decides how the Id column gets its value from the Identity and ReturnId flags and the
 * database type, writes the business columns through the shared SetEntity, stamps creator and
 * modifier fields, then runs the insert. Updates reuse SetEntity and add modifier stamps, matched
 * on Id, and reads filter GetDataTable by one column and wrap the table in an entity. The
 * GetUpdateLog overloads compare stored values with new ones through BuildUpdateLog. Identity and
 * ReturnId are instance state, so a flag change made by one Add call carries over to later inserts
 * on the same manager.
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
    /// 职工信息
    /// </summary>
    public class BaseStaffNewManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Sets the table, the key column name "Id" and the Identity flag; every other constructor
        /// except the tableName one chains into this one, so these values are in place before
        /// anything else is assigned.
        /// </summary>
        public BaseStaffNewManager()
        {
            CurrentTableName = BaseStaffNewEntity.TableName;
            PrimaryKey = "Id";
            Identity = BaseStaffNewEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name=“tableName”>表名，替代默认表名</param>
        public BaseStaffNewManager(string tableName)
        {
            // Does not chain to the default constructor, so the key column name and the Identity
            // flag are set again by hand next to the caller's table name.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = BaseStaffNewEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name=“dbHelper”>数据访问</param>
        public BaseStaffNewManager(IDbHelper dbHelper) : this()
        {
            // this() has already run, so the default table name and key are set before the data
            // helper is stored.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 带一个参数的构造
        /// </summary>
        /// <param name="userInfo"></param>
        public BaseStaffNewManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name=“dbHelper”>数据访问</param>
        /// <param name="userInfo"></param>
        public BaseStaffNewManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            // Runs after this(dbHelper), which itself ran this(), so the table, key, flag and
            // helper are all in place before the user is stored.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name=“dbHelper”>数据访问</param>
        /// <param name="userInfo"></param>
        /// <param name="tableName">表名，替代默认表名</param>
        public BaseStaffNewManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            // Assigned last in the chain, so the caller's table name overrides the default set by
            // this().
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name=“dbHelper”>数据访问</param>
        /// <param name="userInfo"></param>
        /// <param name="dtOptionInfo"></param>
        public BaseStaffNewManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion
        /// <summary>
        /// 增
        /// </summary>
        /// <param name="baseStaffNewEntity"></param>
        /// <returns></returns>

        public string Add(BaseStaffNewEntity baseStaffNewEntity)
        {
            // Uses whatever Identity and ReturnId values the manager currently holds.
            return AddEntity(baseStaffNewEntity);
        }

        /// <summary>
        /// Stores both flags on the instance before inserting; they stay set afterwards and steer
        /// later Add(entity) calls on this manager as well.
        /// </summary>
        public string Add(BaseStaffNewEntity baseStaffNewEntity, bool identity, bool returnId)
        {
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(baseStaffNewEntity);
        }

        /// <summary>
        /// 改
        /// </summary>
        /// <param name="baseStaffNewEntity"></param>
        /// <returns></returns>
        public int Update(BaseStaffNewEntity baseStaffNewEntity)
        {
            // Returns the affected-row count that UpdateEntity gets from EndUpdate.
            return UpdateEntity(baseStaffNewEntity);
        }

        /// <summary>
        /// 查获取实体
        /// </summary>
        /// <param name="id"> 主键</param>
        /// <returns>实体</returns>
        public BaseStaffNewEntity GetEntity(string id)
        {
            // int.Parse needs a numeric string: "42" becomes 42, while null throws
            // ArgumentNullException and "" or "abc" throws FormatException.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 查获取实体
        /// </summary>
        /// <param name="id"> 主键</param>
        /// <returns>实体</returns>
        public BaseStaffNewEntity GetEntity(int id)
        {
            
                // Filters the table on Id equal to the given value and hands the resulting
                // DataTable to the entity constructor, which reads the row from it.
                BaseStaffNewEntity baseStaffNewEntity = new BaseStaffNewEntity(GetDataTable(new KeyValuePair<string, object>(BaseStaffNewEntity.FieldId, id)));
                return baseStaffNewEntity;
           
        }
        /// <summary>
        /// 按Code查获取实体
        /// </summary>
        /// <param name="code"> 编码</param>
        /// <returns>实体</returns>
        public BaseStaffNewEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity but filtered on the Code column instead of Id.
            BaseStaffNewEntity baseStaffNewEntity = new BaseStaffNewEntity(GetDataTable(new KeyValuePair<string, object>(BaseStaffNewEntity.FieldCode, code)));
            return baseStaffNewEntity;
        }

    	/// <summary>
    	/// 添加实体
    	/// </summary>
    	/// <param name="baseStaffNewEntity">实体</param>
    	/// <returns>主键</returns>
        public string AddEntity(BaseStaffNewEntity baseStaffNewEntity)
        {
            // Stays empty unless an Oracle/DB2 sequence value is fetched below or a SQL
            // Server/Access identity insert returns the new key, so on other paths the method
            // returns "".
            string result = string.Empty;
            // A null or zero SortCode counts as unset and is replaced by the next value that
            // BaseClass.GetSequence gives for the current table name.
            if (baseStaffNewEntity.SortCode == null || baseStaffNewEntity.SortCode == 0)
            {
                // 取得下一个编号
                baseStaffNewEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // The Identity and ReturnId flags are passed to the builder so it knows whether the
            // insert should hand back a generated key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, BaseStaffNewEntity.FieldId);
            // 是否是自增长
            if (!Identity)
            {
                // Without identity the caller must supply Id, and it is written exactly as given.
                sqlBuilder.SetValue(BaseStaffNewEntity.FieldId, baseStaffNewEntity.Id);
            }
            else
            {
                // 是否是Oracle自增长的一种实现
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    // Without ReturnId the database assigns Id inside the INSERT itself, so no
                    // value comes back and result stays "".
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // With CurrentTableName "Staff" the Id formula becomes SEQ_STAFF.NEXTVAL,
                        // so a sequence of that upper-cased name must exist.
                        sqlBuilder.SetFormula(BaseStaffNewEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // DB2 form of the same idea, e.g. NEXT VALUE FOR SEQ_STAFF for table
                        // "Staff".
                        sqlBuilder.SetFormula(BaseStaffNewEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // 如果主键为NULL则取序列值 对Sybase不适用
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // Reached on Oracle/DB2 with ReturnId set: a null Id is replaced by the
                        // next value from BaseSequenceManager, so both the entity and the returned
                        // string carry the new key. On other database types nothing is written to
                        // Id here and the database fills it.
                        if (baseStaffNewEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                var baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                //取得下一个编号
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // The sequence string is parsed to int, e.g. "1001" gives Id 1001; a
                            // non-numeric value throws. A caller-supplied Id skips this step and
                            // leaves result empty.
                            baseStaffNewEntity.Id = int.Parse(result);
                        }
                        // Id is written explicitly whether it came from the sequence or from the
                        // caller.
                        sqlBuilder.SetValue(BaseStaffNewEntity.FieldId, baseStaffNewEntity.Id);
                    }
                }
            }
            // Business columns go in after the key so the insert and update paths share a single
            // column list.
            SetEntity(sqlBuilder, baseStaffNewEntity);
            // Creator id and name are set only when a user is attached; the creation time below is
            // set either way.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(BaseStaffNewEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(BaseStaffNewEntity.FieldCreateBy, UserInfo.RealName);
            }
            // Creation and modification times both come from SetDBNow, so a fresh row starts with
            // equal values.
            sqlBuilder.SetDBNow(BaseStaffNewEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(BaseStaffNewEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(BaseStaffNewEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(BaseStaffNewEntity.FieldModifiedOn);
            // Only identity inserts on SQL Server or Access use EndInsert's return value, e.g. a
            // new key 57 becomes "57"; every other path discards it.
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
    	/// <param name="baseStaffNewEntity">实体</param>
    	/// <returns>影响行数</returns>
        public int UpdateEntity(BaseStaffNewEntity baseStaffNewEntity)
        {
            // Built without the identity flags because an update never produces a key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // SetEntity overwrites every mapped column, including SortCode and DeletionStateCode,
            // so the entity must be complete; creator columns are left as stored.
            SetEntity(sqlBuilder, baseStaffNewEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(BaseStaffNewEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(BaseStaffNewEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(BaseStaffNewEntity.FieldModifiedOn);
            // The row is matched on the entity's Id alone, and the count from EndUpdate tells how
            // many rows were changed.
            sqlBuilder.SetWhere(BaseStaffNewEntity.FieldId, baseStaffNewEntity.Id);
            return sqlBuilder.EndUpdate();
        }

    	/// <summary>
    	/// 设置实体
    	/// </summary>
    	/// <param name="sqlBuilder">Sql生成器</param>
    	/// <param name="baseStaffNewEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, BaseStaffNewEntity baseStaffNewEntity)
        {
            // Shared by AddEntity and UpdateEntity, so a column added here is written on both
            // insert and update; Id and the audit columns are handled by the callers.
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldCode, baseStaffNewEntity.Code);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldName, baseStaffNewEntity.Name);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldSex, baseStaffNewEntity.Sex);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldPhone, baseStaffNewEntity.Phone);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldIDNumber, baseStaffNewEntity.IDNumber);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldIDTypeID, baseStaffNewEntity.IDTypeID);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldBaseOrganizeID, baseStaffNewEntity.BaseOrganizeID);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldAddress, baseStaffNewEntity.Address);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldFingerID, baseStaffNewEntity.FingerID);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldFaceID, baseStaffNewEntity.FaceID);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldFingerTag, baseStaffNewEntity.FingerTag);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldEnabled, baseStaffNewEntity.Enabled);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldDeletionStateCode, baseStaffNewEntity.DeletionStateCode);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldSortCode, baseStaffNewEntity.SortCode);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldDescription, baseStaffNewEntity.Description);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldSocialNM, baseStaffNewEntity.SocialNM);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldSocialno, baseStaffNewEntity.Socialno);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldBCopyInServer, baseStaffNewEntity.BCopyInServer);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldTryTimes, baseStaffNewEntity.TryTimes);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldBPicInEquip, baseStaffNewEntity.BPicInEquip);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldHandtag, baseStaffNewEntity.Handtag);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldMcid, baseStaffNewEntity.Mcid);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldOnlinetid, baseStaffNewEntity.Onlinetid);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldCardOwner, baseStaffNewEntity.CardOwner);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldVn, baseStaffNewEntity.Vn);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldHotelYuer, baseStaffNewEntity.HotelYuer);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldHotelBillID, baseStaffNewEntity.HotelBillID);
            sqlBuilder.SetValue(BaseStaffNewEntity.FieldParentID, baseStaffNewEntity.ParentID);
        }




    	/// <summary>
    	/// 删除实体
    	/// </summary>
        public int Delete(int id)
        {
            // Deletes by Id through the base Delete with a single key/value filter and returns its
            // result.
            return Delete(new KeyValuePair<string, object>(BaseStaffNewEntity.FieldId, id));
        }
        #region public string GetUpdateLog(BaseStaffNewEntity newEntity) 取实体有变化的内容
        /// <summary>
        /// 取实体有变化的内容
        /// </summary>
        /// <param name="newEntity"></param>
        /// <returns></returns>
        public string GetUpdateLog(BaseStaffNewEntity newEntity)
        {
            BaseStaffNewEntity oldEntity;
            // Goes through the string overload; a null Id becomes "" and int.Parse throws
            // FormatException.
            oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // Exact runtime types must match, so passing a subclass of the entity yields an empty
            // log.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // 判断不相等的字段，并写入更新日志
                if (!oldEntity.Equals(newEntity))
                {
                    // Every public property is passed to BuildUpdateLog, matching or not, along
                    // with its display name from GetPropertyName.
                    PropertyInfo[] properties = typeof(BaseStaffNewEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object oldProperty = properties[i].GetValue(oldEntity, null);
                        object newProperty = properties[i].GetValue(newEntity, null);
                        updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldProperty, newProperty));
                    }
                }
            }
            // Empty when the types differ or Equals reports the two entities as equal.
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
            BaseStaffNewEntity newEntity = new BaseStaffNewEntity();
            // The key serves both as the name for the base GetProperty lookup and as the property
            // name for GetPropertyName; the blank entity is used only for that name lookup.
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
            // The stored entity is loaded once and then read by reflection, so every key must be
            // an entity property name; an unknown key makes GetProperty return null and GetValue
            // throw NullReferenceException.
            BaseStaffNewEntity oldEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldProperty = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newProperty = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldProperty, newProperty));
            }
            // Entries are joined in the order of the supplied list.
            return updateLog.ToString();
        }
    }
    #endregion
    #endregion
}
