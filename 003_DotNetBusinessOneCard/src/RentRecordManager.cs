/*
 * Stores rent record rows covering card number, renter name and phone, deposit and money amounts,
 * and several order numbers. AddEntity fills SortCode, chooses a primary key, writes business
 * columns through SetEntity and audit columns through UserInfo and the database clock, then runs
 * the insert. UpdateEntity reuses SetEntity and matches on Id, while GetEntity, GetEntityByCode
 * and Delete filter on a single column. The GetUpdateLog overloads compare stored values with new
 * ones and concatenate BuildUpdateLog output. CurrentTableName, Identity, ReturnId, UserInfo and
 * DbHelper come from the base manager and are set by the constructors before any call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 租借记录
    /// </summary>
    public class RentRecordManager : BaseManager, IBaseManager
    {
		#region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public RentRecordManager()
        {
            // Sets the entity's default table, "Id" as key column and the Identity default from
            // keyIsIdentity; the dbHelper and userInfo constructors chain here.
            this.CurrentTableName = RentRecordEntity.TableName; 
            this.PrimaryKey = "Id";
            this.Identity = RentRecordEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数:表名
        /// </summary>
        public RentRecordManager(string tableName)
        {
            // Keeps the column layout but targets a caller-given table.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = RentRecordEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库帮助类</param>
        public RentRecordManager(IDbHelper dbHelper)
            : this()
        {
            // SQLBuilder and the CurrentDbType checks in AddEntity read DbHelper, so it must be
            // set before any write.
            this.DbHelper = dbHelper;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户基类</param>
        public RentRecordManager(BaseUserInfo userInfo)
            : this()
        {
            // Without UserInfo, writes skip the user id and name columns and still set the
            // timestamps.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库帮助类</param>
        /// <param name="userInfo">用户基类</param>
        public RentRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库帮助类</param>
        /// <param name="userInfo">用户基类</param>
        /// <param name="tableName">表名</param>
        public RentRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Assigned after the chained constructors, so it overrides RentRecordEntity.TableName.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库帮助类</param>
        /// <param name="userInfo">用户基类</param>
        /// <param name="dtOptionInfo"></param>
        public RentRecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region 业务方法

        #region 添加方法
        /// <summary>
        /// 添加记录
        /// <param name="rentRecordEntity">实体</param>
        /// </summary>
        public string Add(RentRecordEntity rentRecordEntity)
        {
            return AddEntity(rentRecordEntity);
        }

        /// <summary>
        /// 添加记录
        /// <param name="rentRecordEntity">实体</param>
        /// <param name="identity">自增id</param>
        /// <param name="returnId">是否返回Id</param>
        /// </summary>
        public string Add(RentRecordEntity rentRecordEntity, bool identity, bool returnId)
        {
            // ReturnId persists on the manager; Identity is overwritten with false at the start of
            // AddEntity.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(rentRecordEntity);
        }
        #endregion

        #region 更新方法
        /// <summary>
        /// 更新记录
        /// </summary>
        public int Update(RentRecordEntity rentRecordEntity)
        {
            return UpdateEntity(rentRecordEntity);
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 获取 RentRecordEntity
        /// </summary>
        public RentRecordEntity GetEntity(string id)
        {
            // Builds the entity from the table that GetDataTable returns for a match on the Id
            // column.
            RentRecordEntity rentRecordEntity = new RentRecordEntity(GetDataTable(new KeyValuePair<string, object>(RentRecordEntity.FieldId, id)));

            return rentRecordEntity;
        }

        /// <summary>
        /// 获取 RentRecordEntity
        /// </summary>
        public RentRecordEntity GetEntityByCode(string code)
        {
            // Matches on the Code column instead; uniqueness of Code is not checked here.
            RentRecordEntity rentRecordEntity = new RentRecordEntity(GetDataTable(new KeyValuePair<string, object>(RentRecordEntity.FieldCode, code)));

            return rentRecordEntity;
        }
        #endregion
    
        #region 添加方法
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="rentRecordEntity">实体</param>
        /// <returns>主键</returns>
        public string AddEntity(RentRecordEntity rentRecordEntity)
        {
            // Ends up holding the caller's Id, a generated GUID, a sequence value or EndInsert's
            // result, and is returned as the new key.
            string outId = string.Empty;
            // Reset before the builder is constructed, so SQLBuilder receives false and the key
            // branch below sees false too.
            this.Identity = false;

            // A null or 0 SortCode is replaced from a per-table sequence so new rows get an
            // ordering value.
            if (rentRecordEntity.SortCode == null || rentRecordEntity.SortCode == 0)
            {
                rentRecordEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // Keeps a caller-supplied Id as the return value; an empty Id still gets a GUID below.
            if (rentRecordEntity.Id != null)
            {
                outId = rentRecordEntity.Id.ToString();
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            // Opens the INSERT with FieldId as key column; values are added next and EndInsert
            // runs it.
            sqlBuilder.BeginInsert(this.CurrentTableName, RentRecordEntity.FieldId);
            if (!Identity)
            {
                // For example, a null Id gets a new GUID that is stored in both outId and the
                // entity before it is written.
                if(string.IsNullOrEmpty(rentRecordEntity.Id))
                {
                    outId = BaseBusinessLogic.NewGuid();
                    rentRecordEntity.Id = outId;
                }
                sqlBuilder.SetValue(RentRecordEntity.FieldId, rentRecordEntity.Id);
            }
            else
            {
                // On Oracle or DB2 without ReturnId, the key comes from the database sequence
                // SEQ_<TABLE>.NEXTVAL (Oracle) or NEXT VALUE FOR SEQ_<TABLE> (DB2), with the table
                // name upper-cased.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(RentRecordEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(RentRecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // With ReturnId on Oracle or DB2, BaseSequenceManager supplies the key ahead
                    // of the insert so it can be returned, unless the entity already has one.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (string.IsNullOrEmpty(rentRecordEntity.Id))
                        {
                            if (string.IsNullOrEmpty(outId))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                outId = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            rentRecordEntity.Id = outId;
                        }
                        sqlBuilder.SetValue(RentRecordEntity.FieldId, rentRecordEntity.Id);

                    }
                }
            }
            // Business columns come from SetEntity, which UpdateEntity also uses.
            SetEntity(sqlBuilder, rentRecordEntity);

            // The create and modify columns share the same user and database time on insert.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(RentRecordEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(RentRecordEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RentRecordEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(RentRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(RentRecordEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RentRecordEntity.FieldModifiedOn);
            // Only Identity on SQL Server or MySQL uses EndInsert's returned value as the key;
            // every other path discards it.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                outId = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            
            return outId;
        }
        #endregion

        #region 更新方法
        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="rentRecordEntity">实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(RentRecordEntity rentRecordEntity)
        {
            // Writes all SetEntity columns plus the modify audit columns for the row whose Id
            // matches, returning the affected row count.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            SetEntity(sqlBuilder, rentRecordEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(RentRecordEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(RentRecordEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RentRecordEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(RentRecordEntity.FieldId, rentRecordEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        /// <summary>
        /// 设置更新或插入实体
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="rentRecordEntity"></param> 
        private void SetEntity(SQLBuilder sqlBuilder, RentRecordEntity rentRecordEntity)
        {
            // Both insert and update send every column listed here from the entity, so fields left
            // at default on an update overwrite stored values, and unlisted columns are never
            // saved.
            sqlBuilder.SetValue(RentRecordEntity.FieldCode, rentRecordEntity.Code);
            sqlBuilder.SetValue(RentRecordEntity.FieldName, rentRecordEntity.Name);
            sqlBuilder.SetValue(RentRecordEntity.FieldCardNo, rentRecordEntity.CardNo);
            sqlBuilder.SetValue(RentRecordEntity.FieldYJMoney, rentRecordEntity.YJMoney);
            sqlBuilder.SetValue(RentRecordEntity.FieldYJCardNo, rentRecordEntity.YJCardNo);
            sqlBuilder.SetValue(RentRecordEntity.FieldOrderno, rentRecordEntity.Orderno);
            sqlBuilder.SetValue(RentRecordEntity.FieldBeginTime, rentRecordEntity.BeginTime);
            sqlBuilder.SetValue(RentRecordEntity.FieldEndTime, rentRecordEntity.EndTime);
            sqlBuilder.SetValue(RentRecordEntity.FieldUserNM, rentRecordEntity.UserNM);
            sqlBuilder.SetValue(RentRecordEntity.FieldUserPhone, rentRecordEntity.UserPhone);
            sqlBuilder.SetValue(RentRecordEntity.FieldRentBadMoney, rentRecordEntity.RentBadMoney);
            sqlBuilder.SetValue(RentRecordEntity.FieldRentMoney2, rentRecordEntity.RentMoney2);
            sqlBuilder.SetValue(RentRecordEntity.FieldRentMoney, rentRecordEntity.RentMoney);
            sqlBuilder.SetValue(RentRecordEntity.FieldBackDiscountMoney, rentRecordEntity.BackDiscountMoney);
            sqlBuilder.SetValue(RentRecordEntity.FieldBackMoney, rentRecordEntity.BackMoney);
            sqlBuilder.SetValue(RentRecordEntity.FieldChargeMoney, rentRecordEntity.ChargeMoney);
            sqlBuilder.SetValue(RentRecordEntity.FieldBackMoneyOrderno, rentRecordEntity.BackMoneyOrderno);
            sqlBuilder.SetValue(RentRecordEntity.FieldBackBillOrderno, rentRecordEntity.BackBillOrderno);
            sqlBuilder.SetValue(RentRecordEntity.FieldKindno, rentRecordEntity.Kindno);
            sqlBuilder.SetValue(RentRecordEntity.FieldTicketOrderno, rentRecordEntity.TicketOrderno);
            sqlBuilder.SetValue(RentRecordEntity.FieldState, rentRecordEntity.State);
            sqlBuilder.SetValue(RentRecordEntity.FieldDescription, rentRecordEntity.Description);
            sqlBuilder.SetValue(RentRecordEntity.FieldEnabled, rentRecordEntity.Enabled);
            sqlBuilder.SetValue(RentRecordEntity.FieldDeletionStateCode, rentRecordEntity.DeletionStateCode);
            sqlBuilder.SetValue(RentRecordEntity.FieldSortCode, rentRecordEntity.SortCode);
        }
		#endregion

        #region 删除方法
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <returns>影响行数</returns>
        public int Delete(string id)
        {
            // The base Delete receives a one-pair array filtering on Id and returns the affected
            // row count.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(RentRecordEntity.FieldId, id) });
        }
        #endregion

        #region 获取更改日志
        /// <summary>
        /// 获取更改日志
        /// </summary>
        /// <param name="newEntity">实体</param>
        /// <returns>日志json</returns>
        public string GetUpdateLog(RentRecordEntity newEntity)
        {
            // Fetches the stored row using the incoming entity's Id, which must be non-null for
            // ToString.
            RentRecordEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder sb = new StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // Identical entities, or entities of different runtime types, produce an empty
                // log.
                if (!oldEntity.Equals(newEntity))
                {
                    // Walks every public property, passing the old value, new value and
                    // GetPropertyName label to BuildUpdateLog, and appends each result in order.
                    PropertyInfo[] myPropertyInfo = typeof(RentRecordEntity).GetProperties();
                    for (int i = 0; i < myPropertyInfo.Length; i++)
                    {
                        object propertyValue1 = myPropertyInfo[i].GetValue(oldEntity, null);
                        object propertyValue2 = myPropertyInfo[i].GetValue(newEntity, null);
                        sb.Append(BuildUpdateLog(myPropertyInfo[i].Name, newEntity.GetPropertyName(myPropertyInfo[i].Name), propertyValue1, propertyValue2));
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// 获取更改日志
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameter">键</param>
        /// <returns>日志json</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            RentRecordEntity newEntity = new RentRecordEntity();
            // The old value comes from the base GetProperty for that row and key; the fresh entity
            // is used only for the label.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更改日志
        /// </summary>
        /// <param name="id">主键Id</param>
        /// <param name="parameters">键值集</param>
        /// <returns>日志json</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loaded once by id; its values serve as the old side for every pair in the list.
            RentRecordEntity newEntity = GetEntity(id);
            StringBuilder sb = new StringBuilder();
            foreach (var parameter in parameters)
            {
                // Keys are looked up as property names by reflection; a key with no matching
                // property yields null from GetProperty and GetValue throws.
                object oldValue = newEntity.GetType().GetProperty(parameter.Key).GetValue(newEntity, null);
                object newValue = parameter.Value;
                sb.Append(BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return sb.ToString();
        }
        #endregion     
        #endregion
    }
}
