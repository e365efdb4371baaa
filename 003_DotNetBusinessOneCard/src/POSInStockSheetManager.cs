/*
 * Maps rows of the in-stock/out-stock sheet table to POSInStockSheetEntity objects and back,
 * building INSERT, UPDATE and DELETE statements through SQLBuilder and reading rows through the
 * inherited GetDataTable. Insert and update share SetEntity for the business columns, and each
 * adds its own audit columns, so a new entity column reaches the table only if SetEntity writes
 * it. Inserts key each row with a string Id, which is kept if the caller supplies one and
 * otherwise becomes a new GUID. The GetUpdateLog overloads load the stored row and pair each old
 * value with the proposed new one through the inherited BuildUpdateLog, so they must run before
 * the matching Update to see the previous values.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using DotNet.Utilities;
using System.Text;
using System.Reflection;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ManagerName
    /// 编 号（POSInStockSheet）
    /// 名 称(POSInStockSheet)
    /// 说 明(入库单/出库单表)
    /// 版 本（V2013.09.26.1544）
    /// 日 期：2013-09-26 15:44。
    /// </summary>
    public class POSInStockSheetManager : BaseManager, IBaseManager
    {
        #region 构造函数和副节点PrimaryKey

        /// <summary>
        /// POSInStockSheetManager构造器
        /// </summary>
        public POSInStockSheetManager()
        {
            // The default table name and key column come from the entity; Identity starts as the
            // entity's keyIsIdentity flag, but AddEntity resets it before every insert.
            CurrentTableName = POSInStockSheetEntity.TableName;
            PrimaryKey = "Id";
            Identity = POSInStockSheetEntity.keyIsIdentity;
        }

        /// <summary>
        /// POSInStockSheetManager构造器
        /// </summary>
        /// <param name="tableName">试用表名</param>
        public POSInStockSheetManager(string tableName)
        {
            // Key settings match the default constructor; only the table name differs, and
            // DbHelper and UserInfo are left as the base class has them.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = POSInStockSheetEntity.keyIsIdentity;
        }

        /// <summary>
        /// POSInStockSheetManager构造器
        /// </summary>
        /// <param name="dbHelper">关联的数据库助手</param>
        public POSInStockSheetManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// POSInStockSheetManager构造器
        /// </summary>
        /// <param name="userInfo">关联的用户</param>
        public POSInStockSheetManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// POSInStockSheetManager构造器
        /// </summary>
        /// <param name="dbHelper">关联的数据库助手</param>
        /// <param name="userInfo">关联的用户</param>
        public POSInStockSheetManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// POSInStockSheetManager构造器
        /// </summary>
        /// <param name="dbHelper">关联的数据库助手</param>
        /// <param name="userInfo">关联的用户</param>
        /// <param name="tableName">试用表名</param>
        public POSInStockSheetManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors have set the entity's default table name, so the
            // given name replaces it.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// POSInStockSheetManager构造器
        /// </summary>
        /// <param name="dbHelper">关联的数据库助手</param>
        /// <param name="userInfo">关联的用户</param>
        /// <param name="dtOptionInfo">传入用来显示名称的表</param>
        public POSInStockSheetManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored for the base class only; nothing in this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="pOSInStockSheetEntity">数据实体</param>
        /// <returns>Id</returns>
        public string Add(POSInStockSheetEntity pOSInStockSheetEntity)
        {
            return AddEntity(pOSInStockSheetEntity);
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="pOSInStockSheetEntity">数据实体</param>
        /// <param name="identity">标识列是否更新：True 为更新 False 不更新</param>
        /// <param name="returnId">获取标识值：True 为返回新添加的ID False 不返回</param>
        /// <returns>Id</returns>
        public string Add(POSInStockSheetEntity pOSInStockSheetEntity, bool identity, bool returnId)
        {
            // Both flags stay on the manager after this call, so later Add calls reuse ReturnId;
            // Identity is overwritten again inside AddEntity, so the identity argument does not
            // change how the key is produced.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(pOSInStockSheetEntity);
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="pOSInStockSheetEntity">数据实体</param>
        /// <returns>影响的行数</returns>
        public int Update(POSInStockSheetEntity pOSInStockSheetEntity)
        {
            return UpdateEntity(pOSInStockSheetEntity);
        }

        /// <summary>
        /// 获取对象的实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public POSInStockSheetEntity GetEntity(string id)
        {
            // Looks up rows whose Id column equals id and builds the entity from the returned
            // DataTable.
            POSInStockSheetEntity pOSInStockSheetEntity = new POSInStockSheetEntity(GetDataTable(new KeyValuePair<string, object>(POSInStockSheetEntity.FieldId, id)));
            return pOSInStockSheetEntity;
        }

        /// <summary>
        /// 根据编号，得到数据实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public POSInStockSheetEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but filtered on the Code column instead of Id.
            POSInStockSheetEntity pOSInStockSheetEntity = new POSInStockSheetEntity(GetDataTable(new KeyValuePair<string, object>(POSInStockSheetEntity.FieldCode, code)));
            return pOSInStockSheetEntity;
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="pOSInStockSheetEntity">实体</param>
        /// <returns>返回 Id</returns>
        public string AddEntity(POSInStockSheetEntity pOSInStockSheetEntity)
        {
            // id holds the key returned to the caller: the entity's own Id if it has one,
            // otherwise the GUID generated below.
            string id = string.Empty;
            // Forcing Identity to false sends every insert down the branch that writes the key
            // explicitly, and it leaves the manager's Identity false for any later call.
            Identity = false;
            // Null and 0 both count as an unset SortCode, e.g. an entity with SortCode 0 gets the
            // next value from GetSequence for the current table, while SortCode 5 is inserted as
            // 5.
            if (pOSInStockSheetEntity.SortCode == null || pOSInStockSheetEntity.SortCode == 0)
            {
                pOSInStockSheetEntity.SortCode = GetSequence(CurrentTableName); // 获取新的排序号
            }
            if (pOSInStockSheetEntity.Id != null)
            {
                id = pOSInStockSheetEntity.Id.ToString();
            }
            // The builder receives Identity, which is false at this point, together with the
            // current ReturnId.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, POSInStockSheetEntity.FieldId);
            if (!this.Identity)
            {
                // An empty string counts as no Id, the same as null, so Id "" is replaced by a
                // fresh GUID.
                if (string.IsNullOrEmpty(pOSInStockSheetEntity.Id))
                {
                    id = BaseBusinessLogic.NewGuid();
                    // Storing the GUID on the entity lets the caller read the new key from the
                    // object as well as from the return value.
                    pOSInStockSheetEntity.Id = id;
                }
                // The key column is written explicitly because this path does not rely on the
                // database to generate it.
                sqlBuilder.SetValue(POSInStockSheetEntity.FieldId, pOSInStockSheetEntity.Id);
            }
            else
            {
                if ((this.ReturnId == false) && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(POSInStockSheetEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(POSInStockSheetEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (string.IsNullOrEmpty(pOSInStockSheetEntity.Id))
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper,Identity);
                                id = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            pOSInStockSheetEntity.Id = id;
                        }
                        sqlBuilder.SetValue(POSInStockSheetEntity.FieldId, pOSInStockSheetEntity.Id);
                    }
                }
            }
            // Business columns come from the shared SetEntity; the audit columns that follow are
            // set only by this method.
            SetEntity(sqlBuilder, pOSInStockSheetEntity);
            // Creator and modifier are stamped from UserInfo only when a user is attached; both
            // timestamps come from the database clock either way, so a row inserted without
            // UserInfo still has its times but no user columns.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(POSInStockSheetEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(POSInStockSheetEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(POSInStockSheetEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(POSInStockSheetEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(POSInStockSheetEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // On insert the modified columns mirror the create columns, so a fresh row reads as
            // last modified by the user who created it.
            sqlBuilder.SetDBNow(POSInStockSheetEntity.FieldModifiedOn);
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Access || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return id;
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="pOSInStockSheetEntity">实体</param>
        /// <returns>影响的记录数</returns>
        public int UpdateEntity(POSInStockSheetEntity pOSInStockSheetEntity)
        {
            // Updates use a plain builder, so Identity and ReturnId play no part here.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every column in SetEntity is written from the entity, so properties left unset
            // overwrite the stored values instead of keeping them; for a partial change, load the
            // row with GetEntity first.
            SetEntity(sqlBuilder, pOSInStockSheetEntity);
            // Only the modified audit columns are touched; the create columns keep the values
            // written at insert.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(POSInStockSheetEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(POSInStockSheetEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(POSInStockSheetEntity.FieldModifiedOn);
            // The UPDATE matches on Id alone, so an entity whose Id is not in the table changes no
            // row.
            sqlBuilder.SetWhere(POSInStockSheetEntity.FieldId, pOSInStockSheetEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 把实体类的东西附加到Sql语句上
        /// </summary>
        /// <param name="sqlBuilder">Sql语句</param>
        /// <param name="pOSInStockSheetEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, POSInStockSheetEntity pOSInStockSheetEntity)
        {

            // Id and the audit columns are not written here, which lets AddEntity and UpdateEntity
            // each handle the key and the create/modify stamps their own way.
            sqlBuilder.SetValue(POSInStockSheetEntity.FieldCode, pOSInStockSheetEntity.Code);
            sqlBuilder.SetValue(POSInStockSheetEntity.FieldName, pOSInStockSheetEntity.Name);
            sqlBuilder.SetValue(POSInStockSheetEntity.FieldGongYingID, pOSInStockSheetEntity.GongYingID);
            sqlBuilder.SetValue(POSInStockSheetEntity.FieldCanKuID, pOSInStockSheetEntity.CanKuID);
            sqlBuilder.SetValue(POSInStockSheetEntity.FieldOperator, pOSInStockSheetEntity.Operator);
            sqlBuilder.SetValue(POSInStockSheetEntity.FieldDescription, pOSInStockSheetEntity.Description);
            sqlBuilder.SetValue(POSInStockSheetEntity.FieldEnabled, pOSInStockSheetEntity.Enabled);
            sqlBuilder.SetValue(POSInStockSheetEntity.FieldDeletionStateCode, pOSInStockSheetEntity.DeletionStateCode);
            // SortCode is written on update too, and unlike AddEntity, UpdateEntity does not
            // replace a null or 0 SortCode with a sequence value.
            sqlBuilder.SetValue(POSInStockSheetEntity.FieldSortCode, pOSInStockSheetEntity.SortCode);
        }

        /// <summary>
        /// 根据Id，删除一条记录
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>影响的行数</returns>
        public int Delete(string id)
        {
            // The key pair names the Id column, so only the row with that exact Id is targeted.
            return base.Delete(new KeyValuePair<string, object>(POSInStockSheetEntity.FieldId, id));
        }

        #region public string GetUpdateLog(POSInStockSheetEntity newEntity) 获取 修改日志字符串
        /// <summary>
        /// 获取 修改日志字符串
        /// </summary>
        /// <param name="newEntity">修改后实体</param>
        /// <returns></returns>
        public string GetUpdateLog(POSInStockSheetEntity newEntity)
        {
            // The stored row is read by the new entity's Id, so Id must be set; a null Id throws
            // here before any comparison.
            POSInStockSheetEntity historyEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder stringBuilder = new StringBuilder();
            // A subclass instance has a different runtime type from the loaded entity, and in that
            // case the log stays empty.
            if (historyEntity.GetType() == newEntity.GetType())
            {
                if (!historyEntity.Equals(newEntity))
                {
                    // Every public property is compared, including Id and the audit fields, and
                    // the BuildUpdateLog output for each pair is appended in the order
                    // GetProperties returns them.
                    PropertyInfo[] p = typeof(POSInStockSheetEntity).GetProperties();
                    for (int i = 0; i < p.Length; i++)
                    {
                        object oldObject = p[i].GetValue(historyEntity, null);
                        object newObject = p[i].GetValue(newEntity, null);
                        stringBuilder.Append(BuildUpdateLog(p[i].Name, newEntity.GetPropertyName(p[i].Name), oldObject, newObject));
                    }
                }
            }
            return stringBuilder.ToString();
        }
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter) 获取 修改日志字符串
        /// <summary>
        /// 获取 修改日志字符串
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">最新的属性和参数</param>
        /// <returns>修改日志内容</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            POSInStockSheetEntity entity = new POSInStockSheetEntity();
            // Only the named column of the stored row is read by id; the empty entity serves only
            // to map parameter.Key to its display name.
            var oldValue = GetProperty(id, parameter.Key);
            var newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) 获取 修改日志字符串
        /// <summary>
        /// 获取 修改日志字符串
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">最新的属性和参数</param>
        /// <returns>修改日志内容</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The whole row is loaded once and each old value is read from it by reflection, so
            // every parameter.Key must be a property name of the entity; an unknown key makes
            // GetProperty return null, and the GetValue call then throws a NullReferenceException.
            POSInStockSheetEntity entity = GetEntity(id);
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var parameter in parameters)
            {
                var oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
                var newValue = parameter.Value;
                stringBuilder.Append(BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // An empty parameters list yields an empty string, although the row is still loaded.
            return stringBuilder.ToString();
        }
        #endregion
    }
}
