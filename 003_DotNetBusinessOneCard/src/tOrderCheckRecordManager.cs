/*
 * Maps tOrderCheckRecordEntity objects to rows of an order-reconciliation table for insert,
 * update, load, delete and change logging. SQLBuilder builds the writes, and BaseManager helpers
 * do the reads, deletes and log text. Constructors set the shared table name, key, identity mode,
 * DbHelper and UserInfo that AddEntity and UpdateEntity later read, so DbHelper must be assigned
 * before database calls. Both write paths share SetEntity for business columns and then stamp
 * audit columns. The GetUpdateLog overloads fetch the stored row and diff it against new values by
 * reflection.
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
    /// tOrderCheckRecordManager
    /// 订单对账纪录(新) 
    /// </summary>
    public class tOrderCheckRecordManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        public tOrderCheckRecordManager()
        {
            // Default table name comes from the entity; constructors with a tableName chain here
            // first and overwrite it afterwards.
            this.CurrentTableName = tOrderCheckRecordEntity.TableName;

            this.PrimaryKey = "Id";
            // Whether inserts write the caller's Id or let the database or a sequence supply it
            // starts from the entity's keyIsIdentity flag.
            this.Identity = tOrderCheckRecordEntity.keyIsIdentity;

        }
        /// <summary>
        /// 构造函数
        /// 创建表对象的备份表
        /// </summary>
        /// <param name="tableName">表名称</param>
        public tOrderCheckRecordManager(string tableName)
        {
            // Backup-table constructor: only the name differs, columns still come from
            // tOrderCheckRecordEntity, and DbHelper and UserInfo are left unset.
            this.CurrentTableName = tableName;

            this.PrimaryKey = "Id";
            // Repeats the default key and identity setup because this constructor does not chain
            // to this().
            this.Identity = tOrderCheckRecordEntity.keyIsIdentity;

        }
        /// <summary>
        /// 构造函数
        /// 创建表对象的备份表
        /// </summary>
        /// <param name="dbHelper">传入数据库对象</param>
        public tOrderCheckRecordManager(IDbHelper dbHelper)
            : this()
        {
            // this() has already set table, key and identity mode before the helper is attached.
            this.DbHelper = dbHelper;
        }
        /// <summary>
        /// 构造函数
        /// 传入用户对象
        /// </summary>
        /// <param name="userInfo">传入用户对象</param>
        public tOrderCheckRecordManager(BaseUserInfo userInfo)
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
        public tOrderCheckRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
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
        public tOrderCheckRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Assigned after the full chain this(), dbHelper, userInfo, so it replaces the default
            // table name.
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
        public tOrderCheckRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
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
        public string Add(tOrderCheckRecordEntity tOrderCheckRecordEntity)
        {
            return AddEntity(tOrderCheckRecordEntity);
        }
		
		/// <summary>
        /// 增加新记录
		/// 表名方法
        /// </summary>
        /// <returns>增加的记录ID</returns>
        public string Add(tOrderCheckRecordEntity tOrderCheckRecordEntity, bool identity, bool returnId)
        {
            // Overrides the keyIsIdentity default, and the flags persist on the manager for later
            // Add and AddEntity calls.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(tOrderCheckRecordEntity);
        }

        /// <summary>
        /// 更新一条记录
		/// 表名方法
        /// </summary>
        /// <returns>更新的记录数量</returns>
        public int Update(tOrderCheckRecordEntity tOrderCheckRecordEntity)
        {
            return UpdateEntity(tOrderCheckRecordEntity);
        }

        /// <summary>
        /// 获取一个对象实体
		/// 表名方法
        /// </summary>
        public tOrderCheckRecordEntity GetEntity(string id)
        {
            // int.Parse throws FormatException on non-numeric text and ArgumentNullException on
            // null, so no query runs for such ids.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取一个对象实体
		/// 表名方法
        /// </summary>
        public tOrderCheckRecordEntity GetEntity(int id)
        {
            // Filters the base GetDataTable on Id; the entity's DataTable constructor decides what
            // an empty result becomes.
            tOrderCheckRecordEntity tOrderCheckRecordEntity = new tOrderCheckRecordEntity(GetDataTable(new KeyValuePair<string, object>(tOrderCheckRecordEntity.FieldId, id)));
            return tOrderCheckRecordEntity;
        }

        /// <summary>
        /// 获取一个对象实体
		/// 表名方法
        /// </summary>
        public tOrderCheckRecordEntity GetEntityByCode(string code)
        {
            // Filters on Code, which is not the key, so nothing here ensures a single match.
            tOrderCheckRecordEntity tOrderCheckRecordEntity = new tOrderCheckRecordEntity(GetDataTable(new KeyValuePair<string, object>(tOrderCheckRecordEntity.FieldCode, code)));
            return tOrderCheckRecordEntity;
        }

        /// <summary>
        /// 添加一个tOrderCheckRecordEntity实体
        /// 基本方法
        /// </summary>
        /// <returns>新添加的记录Id</returns>
        public string AddEntity(tOrderCheckRecordEntity tOrderCheckRecordEntity)
        {
            // Ends up as "" for non-identity inserts, sequence-formula inserts and Oracle/DB2
            // inserts with a preset Id.
            string result = string.Empty;
		    // 排序码
            if (!tOrderCheckRecordEntity.SortCode.HasValue || (tOrderCheckRecordEntity.SortCode.HasValue && tOrderCheckRecordEntity.SortCode == 0))
            {
                // A null or zero SortCode gets the next value of a table-named sequence; any other
                // value is kept.
                tOrderCheckRecordEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tOrderCheckRecordEntity.FieldId);
            // Non-identity mode writes the caller's Id unchanged, including null.
            if (this.Identity == false)
            {
                // 不是自增列才设置资料主键值
                sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldId, tOrderCheckRecordEntity.Id);
            }
            else
            {
                // Identity without ReturnId on Oracle/DB2 lets the database evaluate the sequence.
                // For table "ab" the formula is "SEQ_AB.NEXTVAL " on Oracle or "NEXT VALUE FOR
                // SEQ_AB" on DB2, and the id stays unknown here.
                if ((this.ReturnId == false) && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    //  Oracle和DB2
                    //  使用数据库自增列
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tOrderCheckRecordEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if ((this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        sqlBuilder.SetFormula(tOrderCheckRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached with Identity true on Oracle/DB2 only when ReturnId is true, so the
                    // id is fetched up front to be returned; other database types write no Id in
                    // this branch.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // Oracle和DB2
                        // 不用应用程序序列
                        // 因为我们需要返回ID值因此要使用程序生成的序列号或用存储过程返回
                        if (!tOrderCheckRecordEntity.Id.HasValue)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                result = sequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tOrderCheckRecordEntity.Id = int.Parse(result);
                        }
                        // A preset Id is kept and written as is.
                        sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldId, tOrderCheckRecordEntity.Id);
                    }
                }
            }

            // 设置其他属性
            SetEntity(sqlBuilder, tOrderCheckRecordEntity);

            // Create 基本属性
            if (this.UserInfo != null)
            {
                // Creator columns only when UserInfo exists; the database clock always fills
                // CreateOn and ModifiedOn.
                sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tOrderCheckRecordEntity.FieldCreateOn);

            // Modify 基本属性
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tOrderCheckRecordEntity.FieldModifiedOn);

            // 取得受影响行数
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                // SQL Server and Access identity inserts return the generated key from EndInsert
                // as text, for example 7 becomes "7".
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // EndInsert's value is ignored here; result keeps "" or the pre-fetched sequence
                // string.
                sqlBuilder.EndInsert();
            }
            return result;
        }

        /// <summary>
        /// 更新一个tOrderCheckRecordEntity实体
        /// 基本方法
        /// </summary>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tOrderCheckRecordEntity tOrderCheckRecordEntity)
        {
 		    // 取得受影响行数
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            // Update sets the SetEntity columns and modifier fields only; creator columns and
            // CreateOn keep their stored values.
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Every listed property is sent with its current value, so a partly filled entity
            // replaces all of them, not only the changed ones.
            SetEntity(sqlBuilder, tOrderCheckRecordEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tOrderCheckRecordEntity.FieldModifiedOn);
            // The row is selected by Id alone.
            sqlBuilder.SetWhere(tOrderCheckRecordEntity.FieldId, tOrderCheckRecordEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Single column list shared by insert and update; a property not set here is never
        /// persisted by either path.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tOrderCheckRecordEntity tOrderCheckRecordEntity)
        {			
            // Name 名称
            sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldName, tOrderCheckRecordEntity.Name);
            // Code 代码
            sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldCode, tOrderCheckRecordEntity.Code);
            // Tb_ticketsale_id 支付交易纪录ID
            sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldTb_ticketsale_id, tOrderCheckRecordEntity.Tb_ticketsale_id);
            // Operateid 操作人ID
            sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldOperateid, tOrderCheckRecordEntity.Operateid);
            // Status 状态(是否已手动处理)
            sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldStatus, tOrderCheckRecordEntity.Status);
            // Cardno 卡号
            sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldCardno, tOrderCheckRecordEntity.Cardno);
            // 启用
            sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldEnabled, tOrderCheckRecordEntity.Enabled);
            // 删除标记
            sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldDeletionStateCode, tOrderCheckRecordEntity.DeletionStateCode);
            // 排序
            sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldSortCode, tOrderCheckRecordEntity.SortCode);
            // 备注
            sqlBuilder.SetValue(tOrderCheckRecordEntity.FieldDescription, tOrderCheckRecordEntity.Description);
        }

        /// <summary>
        /// 删除一个对象实体
		/// 表名方法
        /// </summary>
        public int Delete(int id)
        {
            // Deletes the row with this Id through the inherited Delete overload.
            return Delete(new KeyValuePair<string, object>(tOrderCheckRecordEntity.FieldId, id));
        }

        /// <summary>
        /// 更新一个tOrderCheckRecordEntity实体
        /// 基本方法
        /// </summary>
        /// <returns>更新日志</returns>
        public string GetUpdateLog(tOrderCheckRecordEntity newEntity)
        {
            // A null Id turns into "" through Nullable.ToString, and int.Parse then throws
            // FormatException before any comparison.
            tOrderCheckRecordEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder getUpdateLog = new StringBuilder();
            // Returns "" without walking properties when Equals says the two entities are equal.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Compares every public property, audit fields included, and lets BuildUpdateLog
                // decide the text for each old/new pair.
                PropertyInfo[] properties = typeof(tOrderCheckRecordEntity).GetProperties();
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
            tOrderCheckRecordEntity tOrderCheckRecordEntity = new tOrderCheckRecordEntity();
            // Only the named column is read from the stored row; the empty entity serves just to
            // translate the key into a display name.
            object eO = this.GetProperty(id, parameter.Key);
            object eN = parameter.Value;
		    return this.BuildUpdateLog(parameter.Key, tOrderCheckRecordEntity.GetPropertyName(parameter.Key), eO, eN);
        }

        /// <summary>
        /// 根据参数获取更新日志
        /// 基本方法
        /// </summary>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One load of the stored row serves all keys; an empty list returns "".
            tOrderCheckRecordEntity oldEntity = GetEntity(id);
            StringBuilder getUpdateLog = new StringBuilder();
            // Keys must equal property names exactly (case-sensitive); an unknown key makes
            // GetProperty return null, so GetValue throws NullReferenceException.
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
