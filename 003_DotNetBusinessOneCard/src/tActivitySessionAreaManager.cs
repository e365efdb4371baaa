/*
 * Stores and loads rows of one table through tActivitySessionAreaEntity, writing columns such as
 * ActivityID, TActivitySessionId, PlaceID and the seat row, column and count fields. Add and
 * Update pass through to AddEntity and UpdateEntity, which build their statements with SQLBuilder
 * on the manager's DbHelper. Both let SetEntity write the 24 entity columns and then add the key
 * and audit columns themselves. GetEntity and GetEntityByCode fill an entity from the base
 * GetDataTable, Delete removes by Id, and the GetUpdateLog overloads pair stored values with new
 * ones for BuildUpdateLog. Table name, key column, identity flag, helper and user are instance
 * state set by the constructors, and ReturnId set by the three-argument Add stays for later
 * inserts.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using DotNet.Business.OneCard;
using DotNet.Utilities;



namespace DotNet.Business.OneCard
{

	/// <summary>
	/// 演出场次包含的区域表	业务类 (手工完成)
	/// </summary>
    public class tActivitySessionAreaManager : BaseManager, IBaseManager
    {

        #region tActivitySessionAreaManager() 表业务逻辑类
        /// <summary>
        /// 表业务逻辑类
        /// </summary>
        public tActivitySessionAreaManager()
        {
            // The table name and identity flag come from the entity type, and the key column is
            // fixed to Id. The constructors that take a helper or user chain back to here.
            this.CurrentTableName = tActivitySessionAreaEntity.TableName;
            this.PrimaryKey = "Id";

            this.Identity = tActivitySessionAreaEntity.keyIsIdentity;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="tableName">当前数据库表名</param>
        /// <returns></returns>
        public tActivitySessionAreaManager(string tableName)
        {
            // This does not chain to this(); it repeats the key and identity setup and points
            // every later query, insert and sort-code sequence at the given table.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tActivitySessionAreaEntity.keyIsIdentity;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据层</param>
        /// <returns></returns>
        public tActivitySessionAreaManager(IDbHelper dbHelper)
            : this()
        {
            // this() has already set table and key. No user is assigned here, and while UserInfo
            // is null the inserts and updates skip the user id and name audit columns.
            DbHelper = dbHelper;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        /// <returns></returns>
        public tActivitySessionAreaManager(BaseUserInfo userInfo)
            : this()
        {
            // The user's Id and RealName become the CreateUserId/CreateBy and
            // ModifiedUserId/ModifiedBy values.
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据层</param>
        /// <param name="userInfo">用户信息</param>
        /// <returns></returns>
        public tActivitySessionAreaManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // The chain runs this(), then the helper, then the user.
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据层</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">当前数据库表名</param>
        /// <returns></returns>
        public tActivitySessionAreaManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // This replaces the entity's default table name that the chained constructors set, for
            // this instance only.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据层</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">参数</param>
        /// <returns></returns>
        public tActivitySessionAreaManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // It is kept on the base manager with the helper and user already set.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 增加记录方法 - string Add(tActivitySessionAreaEntity tActivitySessionAreaEntity)
        /// <summary>
        /// 增加记录方法
        /// </summary>
        /// <param name="tActivitySessionAreaEntity">实体类</param>
        /// <returns>自动编号</returns>
        public string Add(tActivitySessionAreaEntity tActivitySessionAreaEntity)
        {	
			// This uses the Identity and ReturnId already on the instance.
			return this.AddEntity(tActivitySessionAreaEntity);
        }
        #endregion

        #region 增加记录方法 - string Add(tActivitySessionAreaEntity tActivitySessionAreaEntity, bool identity, bool returnId)
        /// <summary>
        /// 增加记录方法
        /// </summary>
        /// <param name="tActivitySessionAreaEntity">实体类</param>
        /// <param name="identity">是否自动增长</param>
        /// <param name="returnId">是否返回自动增长ID</param>
        /// <returns>自动编号</returns>
        public string Add(tActivitySessionAreaEntity tActivitySessionAreaEntity, bool identity, bool returnId)
        {
            // These assignments outlive the call. AddEntity clears Identity again before building
            // the insert, while the ReturnId given here is handed to SQLBuilder by this and later
            // AddEntity calls.
            Identity = identity;
            ReturnId = returnId;
            return this.AddEntity(tActivitySessionAreaEntity);
        }
        #endregion

        #region 更新记录方法 - int Update(tActivitySessionAreaEntity tActivitySessionAreaEntity)
        /// <summary>
        /// 更新记录方法
        /// </summary>
        /// <param name="tActivitySessionAreaEntity">实体类</param>
        /// <returns>影响行数</returns>
        public int Update(tActivitySessionAreaEntity tActivitySessionAreaEntity)
        {
            return this.UpdateEntity(tActivitySessionAreaEntity);
        }
        #endregion

        #region 获取实体方法 - tActivitySessionAreaEntity GetEntity(string id)
        /// <summary>
        /// 获取实体方法
        /// </summary>
        /// <param name="id">实体ID</param>
        /// <returns>实体类</returns>
        public tActivitySessionAreaEntity GetEntity(string id)
        {
            // FieldId here is the entity type's static field even though the local variable has
            // the same name. The row is fetched from the base GetDataTable with an Id filter and
            // handed to the entity's DataTable constructor.
            tActivitySessionAreaEntity tActivitySessionAreaEntity = new tActivitySessionAreaEntity(GetDataTable(new KeyValuePair<string, object>(tActivitySessionAreaEntity.FieldId, id)));
            return tActivitySessionAreaEntity;
        }

        #endregion

        #region 获取实体方法 - tActivitySessionAreaEntity GetEntityByCode(string code)
        /// <summary>
        /// 获取实体方法
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体类</returns>
        public tActivitySessionAreaEntity GetEntityByCode(string code)
        {
            // This is the same lookup, keyed on the Code column rather than Id.
            tActivitySessionAreaEntity tActivitySessionAreaEntity = new tActivitySessionAreaEntity(GetDataTable(new KeyValuePair<string, object>(tActivitySessionAreaEntity.FieldCode, code)));
            return tActivitySessionAreaEntity;
        }
        #endregion

        /// <summary>
        /// 增加记录方法
        /// </summary>
        /// <param name="tActivitySessionAreaEntity">实体类</param>
        /// <returns>自动编号</returns>
        public string AddEntity(tActivitySessionAreaEntity tActivitySessionAreaEntity)
        {
            // result is the string returned to the caller; it is filled from the entity's Id or
            // from a new GUID.
            string result = string.Empty;
            // Identity is cleared before the builder is created, so the key branch taken below is
            // the one that writes a string Id.
            Identity = false;
            // Both null and 0 mean no sort order was given, and BaseClass.GetSequence supplies the
            // next number for the current table name. A caller-set SortCode such as 3 is written
            // unchanged.
            if (tActivitySessionAreaEntity.SortCode == null || tActivitySessionAreaEntity.SortCode == 0)
            {
                tActivitySessionAreaEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

           // A non-null Id, including an empty string, is copied into result before any key is
           // generated.
           if (tActivitySessionAreaEntity.Id != null)
            {
                result = tActivitySessionAreaEntity.Id.ToString();
            }

            // BeginInsert is told the Id column. The fully qualified type name in this method
            // keeps the static Field names apart from the parameter that shares the type's name.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            // BeginInsert
            sqlBuilder.BeginInsert(CurrentTableName, DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldId);
            
            // 表不是自动增长, 手工设置
            if (Identity == false)
            {
                // A null or empty Id gets a new GUID from BaseBusinessLogic.NewGuid, stored on the
                // entity and returned, so the caller learns the key even when it did not pick one.
                // An Id of "abc" is kept and returned as "abc".
                if (string.IsNullOrEmpty(tActivitySessionAreaEntity.Id))
                {
                    result = BaseBusinessLogic.NewGuid();
                    tActivitySessionAreaEntity.Id = result;
                }
                // The Id column is given a value in this branch, either the caller's Id or the new
                // GUID.
                sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldId, tActivitySessionAreaEntity.Id);
            }
            // 表是自动增长, 在Oracle和SQL Server中追加一个自动增长的
            else
            {
                if (ReturnId == false && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // 主键是否设置判断
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (string.IsNullOrEmpty(tActivitySessionAreaEntity.Id))
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            tActivitySessionAreaEntity.Id = result;
                        }
                        sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldId, tActivitySessionAreaEntity.Id.ToString());
                    }
                }
            }

            // SetEntity supplies the 24 data columns. The key and audit columns stay outside it
            // because UpdateEntity must not rewrite the Create columns.
            SetEntity(sqlBuilder, tActivitySessionAreaEntity);
            // CreateUserId and CreateBy are added only when a user is known; CreateOn is set
            // through SetDBNow in every case.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldCreateOn);
            // A fresh row also gets its Modified columns set, with the same user as the Create
            // columns.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldModifiedOn);

            // EndInsert
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Access || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // This executes the insert. Its return value is ignored, so the method returns the
                // key chosen before.
                sqlBuilder.EndInsert();
            }
            return result;
        }

        /// <summary>
        /// 更新记录方法
        /// </summary>
        /// <param name="tActivitySessionAreaEntity">实体类</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tActivitySessionAreaEntity tActivitySessionAreaEntity)
        {
            // A plain builder suffices because no key is generated; the key only appears in the
            // WHERE condition.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every column SetEntity maps is rewritten from the entity, so properties the caller
            // did not fill are written as they stand. The Create columns are left untouched.
            SetEntity(sqlBuilder, tActivitySessionAreaEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldModifiedOn);
            // The WHERE uses the entity's Id, so an entity whose Id is not in the table changes no
            // row.
            sqlBuilder.SetWhere(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldId, tActivitySessionAreaEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        
        /// <summary>
        /// 设置tActivitySessionArea实体
        /// </summary>
        /// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="tActivitySessionAreaEntity">实体类</param>
        private void SetEntity(SQLBuilder sqlBuilder, tActivitySessionAreaEntity tActivitySessionAreaEntity)
        {
			// Each property maps to its Field constant, and a new column must be added here to be
			// written by both insert and update. Seat counts and row and column counts are written
			// as given, without being checked against each other.
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldName, tActivitySessionAreaEntity.Name);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldCode, tActivitySessionAreaEntity.Code);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldActivityID, tActivitySessionAreaEntity.ActivityID);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldTActivitySessionId, tActivitySessionAreaEntity.TActivitySessionId);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldPlaceID, tActivitySessionAreaEntity.PlaceID);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldIsUseSeat, tActivitySessionAreaEntity.IsUseSeat);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldSeatRowsCount, tActivitySessionAreaEntity.SeatRowsCount);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldSeatColumnsCount, tActivitySessionAreaEntity.SeatColumnsCount);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldAllSeatCount, tActivitySessionAreaEntity.AllSeatCount);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldValidSeatCount, tActivitySessionAreaEntity.ValidSeatCount);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldNoseatCount, tActivitySessionAreaEntity.NoseatCount);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldNoseatLockCount, tActivitySessionAreaEntity.NoseatLockCount);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldNoseatSaleCount, tActivitySessionAreaEntity.NoseatSaleCount);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldPriceareaid, tActivitySessionAreaEntity.Priceareaid);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldTextType, tActivitySessionAreaEntity.TextType);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldEnabled, tActivitySessionAreaEntity.Enabled);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldDeletionStateCode, tActivitySessionAreaEntity.DeletionStateCode);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldSortCode, tActivitySessionAreaEntity.SortCode);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldDescription, tActivitySessionAreaEntity.Description);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldEmptyRow, tActivitySessionAreaEntity.EmptyRow);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldEmptyColumn, tActivitySessionAreaEntity.EmptyColumn);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldBuildColumn, tActivitySessionAreaEntity.BuildColumn);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldBuildRow, tActivitySessionAreaEntity.BuildRow);
			sqlBuilder.SetValue(DotNet.Business.OneCard.tActivitySessionAreaEntity.FieldSeatpriceareaid, tActivitySessionAreaEntity.Seatpriceareaid);

        }

        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="id">实体ID</param>
        /// <returns>影响行数</returns>
        public int Delete(string id)
        {
            // This removes the row whose Id column equals id; the count comes from the base
            // Delete.
            return base.Delete(new KeyValuePair<string, object>(tActivitySessionAreaEntity.FieldId, id));
        }

        #region public string GetUpdateLog(tActivitySessionAreaEntity newEntity) 获取更新日志的方法
        /// <summary>
        /// 获取更新日志的方法
        /// </summary>
        /// <param name="newEntity">实体新值</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(tActivitySessionAreaEntity newEntity)
        {
            // The stored version is found by the new entity's Id, which must be non-null for
            // ToString.
            tActivitySessionAreaEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strLog = new StringBuilder();
            // Nothing is logged unless both entities have the same runtime type and Equals says
            // they differ; otherwise an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && oldEntity.Equals(newEntity) == false)
            {
                // This walks all public properties of the entity type and hands each name, its
                // display name from GetPropertyName, and both values to BuildUpdateLog. The
                // results are appended in reflection order.
                PropertyInfo[] propertyInfoArray = typeof(tActivitySessionAreaEntity).GetProperties();
                for (int i = 0; i < propertyInfoArray.Length; i++)
                {
                    object oldValue = propertyInfoArray[i].GetValue(oldEntity, null);
                    object newValue = propertyInfoArray[i].GetValue(newEntity, null);
                    {
                        strLog.Append(BuildUpdateLog(propertyInfoArray[i].Name, newEntity.GetPropertyName(propertyInfoArray[i].Name), oldValue, newValue));
                    }
                }
            }
            return strLog.ToString();
        }

        /// <summary>
        /// 获取更新日志的方法
        /// </summary>
        /// <param name="id">实体Id</param>
        /// <param name="parameter">修改值</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity only serves GetPropertyName for the display name. The previous
            // value comes from the base GetProperty for id and the key, and the new value comes
            // from the pair.
            tActivitySessionAreaEntity oldEntity = new tActivitySessionAreaEntity();
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更新日志的方法
        /// </summary>
        /// <param name="id">实体Id</param>
        /// <param name="parameters">多个修改参数</param>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One stored row is loaded and each key is read from it by reflection, so keys must be
            // public property names of the entity type. An unknown key makes GetProperty return
            // null, and the GetValue call then throws.
            tActivitySessionAreaEntity oldEntity = GetEntity(id);
            StringBuilder strLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                // Each key produces one BuildUpdateLog piece, appended in the list's order; an
                // empty list returns an empty string.
                strLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return strLog.ToString();
        }
        #endregion

    }
}
