/*
 * Maps tNeedAuditBillEntity objects to table rows for insert, update, load, delete and change
 * logging. Writes go through SQLBuilder; reads, deletes and log text use helpers inherited from
 * BaseManager. The constructors fill shared manager state (table name, key column, DbHelper,
 * UserInfo), and AddEntity and UpdateEntity read that state, so DbHelper must be set before any
 * database call. Both write paths call SetEntity for the business columns, then stamp creator and
 * modifier columns from UserInfo and the database clock. The GetUpdateLog overloads load the
 * stored row first and compare it with the new values property by property.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tNeedAuditBillManager
    /// tNeedAuditBill
    /// </summary>
    public class tNeedAuditBillManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public tNeedAuditBillManager()
        {
            // Default table comes from the entity's TableName; constructors that take a table name
            // chain here first and replace it afterwards.
            this.CurrentTableName = tNeedAuditBillEntity.TableName;
            // The tableName-only constructor does not chain here, so with it PrimaryKey keeps
            // whatever value the base class gives it.
            this.PrimaryKey = "Id";
        }
        /// <summary>
        /// 构造函数
        /// 创建表对象的备份表
        /// </summary>
        /// <param name="tableName">表名称</param>
        public tNeedAuditBillManager(string tableName)
        {
            // Only the table name changes for a backup table; column names still come from
            // tNeedAuditBillEntity, and DbHelper and UserInfo stay unset until assigned.
            this.CurrentTableName = tableName;
        }
        /// <summary>
        /// 构造函数
        /// 创建表对象的备份表
        /// </summary>
        /// <param name="dbHelper">传入数据库对象</param>
        public tNeedAuditBillManager(IDbHelper dbHelper)
            : this()
        {
            // Runs after the parameterless constructor, so the default table name and the "Id" key
            // are already in place.
            this.DbHelper = dbHelper;
        }
        /// <summary>
        /// 构造函数
        /// 传入用户对象
        /// </summary>
        /// <param name="userInfo">传入用户对象</param>
        public tNeedAuditBillManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// 构造函数
        /// 传入用户对象
        /// 创建表对象的备份表
        /// </summary>
        /// <param name="dbHelper">传入数据库对象</param>
        /// <param name="userInfo">传入用户对象</param>
        public tNeedAuditBillManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// 构造函数
        /// 传入用户对象
        /// 创建表对象的备份表
        /// </summary>
        /// <param name="dbHelper">传入数据库对象</param>
        /// <param name="userInfo">传入用户对象</param>
        /// <param name="tableName">表名称</param>
        public tNeedAuditBillManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // The chain runs this(), then sets dbHelper, then userInfo, so this assignment
            // replaces the default table name last.
            this.CurrentTableName = tableName;
        }
        /// <summary>
        /// 构造函数
        /// 传入用户对象
        /// 数据权限用
        /// </summary>
        /// <param name="dbHelper">传入数据库对象</param>
        /// <param name="userInfo">传入用户对象</param>
        /// <param name="dtOptionInfo">操作权限数据表</param>
        public tNeedAuditBillManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Keeps the operation-permission table on the manager for data-permission use.
            this.dtOptionInfo = dtOptionInfo;
        }
		
		/// <summary>
        /// 增加新记录
		/// 表名方法
        /// </summary>
        /// <returns>增加的记录ID</returns>
        public string Add(tNeedAuditBillEntity tNeedAuditBillEntity)
        {
            return AddEntity(tNeedAuditBillEntity);
        }
		
		/// <summary>
        /// 增加新记录
		/// 表名方法
        /// </summary>
        /// <returns>增加的记录ID</returns>
        public string Add(tNeedAuditBillEntity tNeedAuditBillEntity, bool identity, bool returnId)
        {
            // These flags stay on the manager after this call, so later Add(entity) or AddEntity
            // calls reuse them.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tNeedAuditBillEntity);
        }

        /// <summary>
        /// 更新一条记录
		/// 表名方法
        /// </summary>
        /// <returns>更新的记录数量</returns>
        public int Update(tNeedAuditBillEntity tNeedAuditBillEntity)
        {
            return UpdateEntity(tNeedAuditBillEntity);
        }

        /// <summary>
        /// 获取一个对象实体
		/// 表名方法
        /// </summary>
        public tNeedAuditBillEntity GetEntity(string id)
        {
            // int.Parse throws FormatException for non-numeric text such as "" and
            // ArgumentNullException for null, before any query runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取一个对象实体
		/// 表名方法
        /// </summary>
        public tNeedAuditBillEntity GetEntity(int id)
        {
            // Filters on the Id column through the base GetDataTable; how an empty result is
            // turned into an entity is left to the entity's DataTable constructor.
            tNeedAuditBillEntity tNeedAuditBillEntity = new tNeedAuditBillEntity(GetDataTable(new KeyValuePair<string, object>(tNeedAuditBillEntity.FieldId, id)));
            return tNeedAuditBillEntity;
        }

        /// <summary>
        /// 获取一个对象实体
		/// 表名方法
        /// </summary>
        public tNeedAuditBillEntity GetEntityByCode(string code)
        {
            // Same lookup filtered on Code instead of the key; nothing here limits the match to
            // one row.
            tNeedAuditBillEntity tNeedAuditBillEntity = new tNeedAuditBillEntity(GetDataTable(new KeyValuePair<string, object>(tNeedAuditBillEntity.FieldCode, code)));
            return tNeedAuditBillEntity;
        }

        /// <summary>
        /// 添加一个tNeedAuditBillEntity实体
        /// 基本方法
        /// </summary>
        /// <returns>新添加的记录Id</returns>
        public string AddEntity(tNeedAuditBillEntity tNeedAuditBillEntity)
        {
            // Stays "" unless an id is obtained below, so non-identity inserts and Oracle/DB2
            // inserts that rely on a database sequence formula return "".
            string result = string.Empty;
		    // 排序码
            if (!tNeedAuditBillEntity.SortCode.HasValue || (tNeedAuditBillEntity.SortCode.HasValue && tNeedAuditBillEntity.SortCode == 0))
            {
                // A null or zero SortCode is replaced with the next value of a sequence named
                // after the current table; any other value, negative included, is kept.
                tNeedAuditBillEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // Identity and ReturnId are handed to the builder so that EndInsert can decide whether
            // to return a generated key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tNeedAuditBillEntity.FieldId);
            // Without an identity column, the caller's Id is written as given, even if it is null.
            if (this.Identity == false)
            {
                // 不是自增列才设置资料主键值
                sqlBuilder.SetValue(tNeedAuditBillEntity.FieldId, tNeedAuditBillEntity.Id);
            }
            else
            {
                // Identity with ReturnId false on Oracle/DB2 sets Id to an SQL expression the
                // database evaluates. For example, table "ab" gives "SEQ_AB.NEXTVAL " on Oracle
                // and "NEXT VALUE FOR SEQ_AB" on DB2, so the new id is never known here.
                if ((this.ReturnId == false) && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    //  Oracle和DB2
                    //  使用数据库自增列
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tNeedAuditBillEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if ((this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        sqlBuilder.SetFormula(tNeedAuditBillEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Here Identity is true, and on Oracle/DB2 ReturnId is true, so the id is
                    // fetched before the insert so that it can be returned. Other database types
                    // set no Id value in this branch.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // Oracle和DB2
                        // 不用应用程序序列
                        // 因为我们需要返回ID值因此要使用程序生成的序列号或用存储过程返回
                        if (!tNeedAuditBillEntity.Id.HasValue)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                // The sequence comes back as a string; int.Parse on the next line
                                // throws if it is not an integer, and the same string becomes the
                                // method's return value.
                                result = sequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tNeedAuditBillEntity.Id = int.Parse(result);
                        }
                        // An Id the caller already set is written unchanged, and result stays "".
                        sqlBuilder.SetValue(tNeedAuditBillEntity.FieldId, tNeedAuditBillEntity.Id);
                    }
                }
            }

            // 设置其他属性
            SetEntity(sqlBuilder, tNeedAuditBillEntity);

            // Create 基本属性
            if (this.UserInfo != null)
            {
                // Creator columns are written only when UserInfo is set, while CreateOn is always
                // stamped with the database time.
                sqlBuilder.SetValue(tNeedAuditBillEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tNeedAuditBillEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tNeedAuditBillEntity.FieldCreateOn);

            // Modify 基本属性
            if (this.UserInfo != null)
            {
                // Modifier columns follow the same rule as creator columns, so a fresh row starts
                // with identical creator and modifier values.
                sqlBuilder.SetValue(tNeedAuditBillEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tNeedAuditBillEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tNeedAuditBillEntity.FieldModifiedOn);

            // 取得受影响行数
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                // For SQL Server and Access identity inserts, the key comes back from EndInsert
                // and is returned as text, for example 42 becomes "42".
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // In every other case EndInsert's value is discarded, and result holds either ""
                // or the pre-fetched sequence string.
                sqlBuilder.EndInsert();
            }
            return result;
        }

        /// <summary>
        /// 更新一个tNeedAuditBillEntity实体
        /// 基本方法
        /// </summary>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tNeedAuditBillEntity tNeedAuditBillEntity)
        {
 		    // 取得受影响行数
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            // Update writes the SetEntity columns plus the modifier fields; creator columns and
            // CreateOn are never touched here.
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Every property SetEntity lists is sent with the entity's current value, so a freshly
            // built entity replaces all of them, not only the ones that changed.
            SetEntity(sqlBuilder, tNeedAuditBillEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tNeedAuditBillEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tNeedAuditBillEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tNeedAuditBillEntity.FieldModifiedOn);
            // Only the Id column selects the row to update.
            sqlBuilder.SetWhere(tNeedAuditBillEntity.FieldId, tNeedAuditBillEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Shared by insert and update so both write the same business column list; a property
        /// missing here is never saved by either path.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tNeedAuditBillEntity tNeedAuditBillEntity)
        {			
            // Code 卡编码
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldCode, tNeedAuditBillEntity.Code);
            // Name 父编码
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldName, tNeedAuditBillEntity.Name);
            // Cardno 卡号
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldCardno, tNeedAuditBillEntity.Cardno);
            // Kind_no 卡类型
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldKind_no, tNeedAuditBillEntity.Kind_no);
            // Orderno 订单号
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldOrderno, tNeedAuditBillEntity.Orderno);
            // Type 业务类型
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldType, tNeedAuditBillEntity.Type);

            // AuditState 审核标记
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldAuditState, tNeedAuditBillEntity.AuditState);
            // AuditDate 审核时间
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldAuditDate, tNeedAuditBillEntity.AuditDate);
            // AuditUserId 审核人Id
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldAuditUserId, tNeedAuditBillEntity.AuditUserId);
            // BillID2 单据号
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldBillID2, tNeedAuditBillEntity.BillID2);
            // BillID 单据号
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldBillID, tNeedAuditBillEntity.BillID);
            // 启用
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldEnabled, tNeedAuditBillEntity.Enabled);
            // 删除标记
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldDeletionStateCode, tNeedAuditBillEntity.DeletionStateCode);
            // 排序
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldSortCode, tNeedAuditBillEntity.SortCode);
            // 备注
            sqlBuilder.SetValue(tNeedAuditBillEntity.FieldDescription, tNeedAuditBillEntity.Description);
        }

        /// <summary>
        /// 删除一个对象实体
		/// 表名方法
        /// </summary>
        public int Delete(int id)
        {
            // Deletes by Id through the base Delete overload and returns its result.
            return Delete(new KeyValuePair<string, object>(tNeedAuditBillEntity.FieldId, id));
        }

        /// <summary>
        /// 更新一个tNeedAuditBillEntity实体
        /// 基本方法
        /// </summary>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(tNeedAuditBillEntity newEntity)
        {
            // Reloads the stored row by id; a null Id becomes "" through Nullable.ToString, and
            // int.Parse then throws FormatException.
            tNeedAuditBillEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder getUpdateLog = new StringBuilder();
            // Properties are compared only when Equals reports a difference; otherwise the log is
            // "".
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Walks every public property, audit columns included, and appends
                // BuildUpdateLog's text for each old/new pair; the base decides what an unchanged
                // pair adds.
                PropertyInfo[] properties = typeof(tNeedAuditBillEntity).GetProperties();
                for (int iPro = 0; iPro < properties.Length; iPro++)
                {
                    object eO = properties[iPro].GetValue(oldEntity, null);
                    object eN = properties[iPro].GetValue(newEntity, null);
				
                    getUpdateLog.Append(this.BuildUpdateLog(properties[iPro].Name, newEntity.GetPropertyName(properties[iPro].Name), eO, eN));
                }
            }
            return getUpdateLog.ToString();
        }

        /// <summary>
        /// 根据参数获取更新日志
        /// 基本方法
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tNeedAuditBillEntity tNeedAuditBillEntity = new tNeedAuditBillEntity();
            // Reads just the one stored column named by the key via base GetProperty; the new
            // entity exists only to map that key to its display name.
            object eO = this.GetProperty(id, parameter.Key);
            object eN = parameter.Value;
		    return this.BuildUpdateLog(parameter.Key, tNeedAuditBillEntity.GetPropertyName(parameter.Key), eO, eN);
        }

        /// <summary>
        /// 根据参数获取更新日志
        /// 基本方法
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the whole stored row once and compares each requested key against it; an empty
            // list yields "".
            tNeedAuditBillEntity oldEntity = GetEntity(id);
            StringBuilder getUpdateLog = new StringBuilder();
            // Each key must match a property name exactly, since GetProperty(string) is
            // case-sensitive; an unknown name returns null, and GetValue then throws
            // NullReferenceException.
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // 这里有点复杂，是利用反射得到 oldEntity fieldName 列的当前值和目标列值做比较
                object eO = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object eN = parameter.Value;
                getUpdateLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), eO, eN));
            }
            return getUpdateLog.ToString();
        }
    }
}
