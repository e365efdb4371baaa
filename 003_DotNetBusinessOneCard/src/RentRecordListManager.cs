/*
 * Stores rent record list rows: it builds insert and update statements through SQLBuilder from a
 * RentRecordListEntity, reads rows back by Id or Code, deletes by Id, and turns differences
 * between stored and new values into change-log text. Both Add overloads go through AddEntity,
 * which fills SortCode, settles the primary key, then calls SetEntity and adds the audit columns.
 * UpdateEntity reuses SetEntity, so both paths write the same business columns. State lives on the
 * base manager: CurrentTableName, Identity, ReturnId, UserInfo and DbHelper are set by the
 * constructors and read on every call, so DbHelper must be set before any write.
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
    /// 租借记录清单
    /// </summary>
    public class RentRecordListManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public RentRecordListManager()
        {
            // Sets the entity's own table, "Id" as the key column and the Identity default from
            // keyIsIdentity; every constructor taking dbHelper or userInfo chains here first.
            this.CurrentTableName = RentRecordListEntity.TableName; 
            this.PrimaryKey = "Id";
            this.Identity = RentRecordListEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数:表名
        /// </summary>
        public RentRecordListManager(string tableName)
        {
            // Uses the same defaults but a caller-given table, so the same SQL can run against
            // another table with these columns.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = RentRecordListEntity.keyIsIdentity;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库帮助类</param>
        public RentRecordListManager(IDbHelper dbHelper)
            : this()
        {
            // AddEntity and UpdateEntity hand DbHelper to SQLBuilder and read its CurrentDbType,
            // so this constructor or a later assignment must supply it.
            this.DbHelper = dbHelper;
        }


        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户基类</param>
        public RentRecordListManager(BaseUserInfo userInfo)
            : this()
        {
            // UserInfo supplies the creator and modifier id and real name; when it is null those
            // columns are skipped and only the timestamps are written.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库帮助类</param>
        /// <param name="userInfo">用户基类</param>
        public RentRecordListManager(IDbHelper dbHelper, BaseUserInfo userInfo)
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
        public RentRecordListManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so this table name replaces the entity's
            // default table.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库帮助类</param>
        /// <param name="userInfo">用户基类</param>
        /// <param name="dtOptionInfo"></param>
        public RentRecordListManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        #region 业务方法

        #region 添加方法
        /// <summary>
        /// 添加记录
        /// <param name="rentRecordListEntity">实体</param>
        /// </summary>
        public string Add(RentRecordListEntity rentRecordListEntity)
        {
            return AddEntity(rentRecordListEntity);
        }

        /// <summary>
        /// 添加记录
        /// <param name="rentRecordListEntity">实体</param>
        /// <param name="identity">自增id</param>
        /// <param name="returnId">是否返回Id</param>
        /// </summary>
        public string Add(RentRecordListEntity rentRecordListEntity, bool identity, bool returnId)
        {
            // ReturnId stays set on the manager for later calls, while Identity set here is reset
            // to false by AddEntity before the insert is built.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(rentRecordListEntity);
        }
        #endregion

        #region 更新方法
        /// <summary>
        /// 更新记录
        /// </summary>
        public int Update(RentRecordListEntity rentRecordListEntity)
        {
            return UpdateEntity(rentRecordListEntity);
        }
        #endregion

        #region 获取实体
        /// <summary>
        /// 获取 RentRecordListEntity
        /// </summary>
        public RentRecordListEntity GetEntity(string id)
        {
            // GetDataTable filters on the Id column, and the entity is built from the returned
            // table.
            RentRecordListEntity rentRecordListEntity = new RentRecordListEntity(GetDataTable(new KeyValuePair<string, object>(RentRecordListEntity.FieldId, id)));

            return rentRecordListEntity;
        }

        /// <summary>
        /// 获取 RentRecordListEntity
        /// </summary>
        public RentRecordListEntity GetEntityByCode(string code)
        {
            // The same lookup on the Code column; nothing here requires Code to be unique.
            RentRecordListEntity rentRecordListEntity = new RentRecordListEntity(GetDataTable(new KeyValuePair<string, object>(RentRecordListEntity.FieldCode, code)));

            return rentRecordListEntity;
        }
        #endregion
    
        #region 添加方法
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="rentRecordListEntity">实体</param>
        /// <returns>主键</returns>
        public string AddEntity(RentRecordListEntity rentRecordListEntity)
        {
            // outId is what the caller gets back: the entity's Id, a new GUID, a sequence value or
            // the insert's result, depending on the branch taken below.
            string outId = string.Empty;
            // Identity is set to false before the SQLBuilder is created, so the builder and the
            // key branch below both see false.
            this.Identity = false;

            // A null or zero SortCode is filled from a sequence keyed by the table name; a nonzero
            // value set by the caller is kept.
            if (rentRecordListEntity.SortCode == null || rentRecordListEntity.SortCode == 0)
            {
                rentRecordListEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // A caller-set Id becomes the return value. For example, an Id of "" gives outId ""
            // here and is then replaced by a new GUID in the check below.
            if (rentRecordListEntity.Id != null)
            {
                outId = rentRecordListEntity.Id.ToString();
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            // BeginInsert opens the statement with FieldId as key column; the SetValue calls must
            // follow it and EndInsert closes it.
            sqlBuilder.BeginInsert(this.CurrentTableName, RentRecordListEntity.FieldId);
            if (!Identity)
            {
                // A null or empty Id becomes a new GUID that is written back into the entity, so
                // the caller's object matches the inserted row.
                if(string.IsNullOrEmpty(rentRecordListEntity.Id))
                {
                    outId = BaseBusinessLogic.NewGuid();
                    rentRecordListEntity.Id = outId;
                }
                sqlBuilder.SetValue(RentRecordListEntity.FieldId, rentRecordListEntity.Id);
            }
            else
            {
                // On Oracle or DB2 without ReturnId, the Id column gets a formula reading the next
                // value of the sequence SEQ_ plus the upper-cased table name; for example, table
                // rentlist gives SEQ_RENTLIST.NEXTVAL.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(RentRecordListEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(RentRecordListEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // With ReturnId on Oracle or DB2, the key is fetched first from
                    // BaseSequenceManager so it can be returned, and it is written into both the
                    // entity and the Id column.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (string.IsNullOrEmpty(rentRecordListEntity.Id))
                        {
                            if (string.IsNullOrEmpty(outId))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                outId = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            rentRecordListEntity.Id = outId;
                        }
                        sqlBuilder.SetValue(RentRecordListEntity.FieldId, rentRecordListEntity.Id);

                    }
                }
            }
            // Adds the business columns shared with UpdateEntity; the audit columns follow.
            SetEntity(sqlBuilder, rentRecordListEntity);

            // On insert, the create and modify user columns both come from UserInfo, and both
            // timestamps use the database clock through SetDBNow.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(RentRecordListEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(RentRecordListEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RentRecordListEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(RentRecordListEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(RentRecordListEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RentRecordListEntity.FieldModifiedOn);
            // EndInsert's result is taken as the key only with Identity on SQL Server or MySQL; on
            // any other path outId keeps the value set above.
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
        /// <param name="rentRecordListEntity">实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(RentRecordListEntity rentRecordListEntity)
        {
            // Builds UPDATE … WHERE Id = entity.Id and returns the affected row count, so 0 means
            // no row matched; the create columns are left untouched.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            SetEntity(sqlBuilder, rentRecordListEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(RentRecordListEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(RentRecordListEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(RentRecordListEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(RentRecordListEntity.FieldId, rentRecordListEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        /// <summary>
        /// 设置更新或插入实体
        /// </summary>
        /// <param name="sqlBuilder"></param>
        /// <param name="rentRecordListEntity"></param> 
        private void SetEntity(SQLBuilder sqlBuilder, RentRecordListEntity rentRecordListEntity)
        {
            // Every business column is written from the entity on both insert and update, so an
            // update sends whatever the entity holds, including SortCode; a new column is only
            // saved once it is added here.
            sqlBuilder.SetValue(RentRecordListEntity.FieldCode, rentRecordListEntity.Code);
            sqlBuilder.SetValue(RentRecordListEntity.FieldName, rentRecordListEntity.Name);
            sqlBuilder.SetValue(RentRecordListEntity.FieldMainID, rentRecordListEntity.MainID);
            sqlBuilder.SetValue(RentRecordListEntity.FieldDetailID, rentRecordListEntity.DetailID);
            sqlBuilder.SetValue(RentRecordListEntity.FieldKindno, rentRecordListEntity.Kindno);
            sqlBuilder.SetValue(RentRecordListEntity.FieldPostItem, rentRecordListEntity.PostItem);
            sqlBuilder.SetValue(RentRecordListEntity.FieldYJMoney, rentRecordListEntity.YJMoney);
            sqlBuilder.SetValue(RentRecordListEntity.FieldBeginTime, rentRecordListEntity.BeginTime);
            sqlBuilder.SetValue(RentRecordListEntity.FieldEndTime, rentRecordListEntity.EndTime);
            sqlBuilder.SetValue(RentRecordListEntity.FieldState, rentRecordListEntity.State);
            sqlBuilder.SetValue(RentRecordListEntity.FieldCardNo, rentRecordListEntity.CardNo);
            sqlBuilder.SetValue(RentRecordListEntity.FieldKindno2, rentRecordListEntity.Kindno2);
            sqlBuilder.SetValue(RentRecordListEntity.FieldOrderno, rentRecordListEntity.Orderno);
            sqlBuilder.SetValue(RentRecordListEntity.FieldRentBadMoney, rentRecordListEntity.RentBadMoney);
            sqlBuilder.SetValue(RentRecordListEntity.FieldRentMoney, rentRecordListEntity.RentMoney);
            sqlBuilder.SetValue(RentRecordListEntity.FieldRentMoney2, rentRecordListEntity.RentMoney2);
            sqlBuilder.SetValue(RentRecordListEntity.FieldBackDiscountMoney, rentRecordListEntity.BackDiscountMoney);
            sqlBuilder.SetValue(RentRecordListEntity.FieldBadMsg, rentRecordListEntity.BadMsg);
            sqlBuilder.SetValue(RentRecordListEntity.FieldILongTime, rentRecordListEntity.ILongTime);
            sqlBuilder.SetValue(RentRecordListEntity.FieldRentFeeMsg, rentRecordListEntity.RentFeeMsg);
            sqlBuilder.SetValue(RentRecordListEntity.FieldBackMoney, rentRecordListEntity.BackMoney);
            sqlBuilder.SetValue(RentRecordListEntity.FieldDescription, rentRecordListEntity.Description);
            sqlBuilder.SetValue(RentRecordListEntity.FieldEnabled, rentRecordListEntity.Enabled);
            sqlBuilder.SetValue(RentRecordListEntity.FieldDeletionStateCode, rentRecordListEntity.DeletionStateCode);
            sqlBuilder.SetValue(RentRecordListEntity.FieldSortCode, rentRecordListEntity.SortCode);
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
            // Wraps the single Id pair in an array for the base Delete, which returns the affected
            // row count.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(RentRecordListEntity.FieldId, id) });
        }
        #endregion

        #region 获取更改日志
        /// <summary>
        /// 获取更改日志
        /// </summary>
        /// <param name="newEntity">实体</param>
        /// <returns>日志json</returns>
        public string GetUpdateLog(RentRecordListEntity newEntity)
        {
            // Loads the stored row by the new entity's Id; a null Id makes ToString throw before
            // anything is compared.
            RentRecordListEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder sb = new StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // When the two entities are equal or differ in runtime type, the result is an
                // empty string.
                if (!oldEntity.Equals(newEntity))
                {
                    // Each public property's old and new value goes to BuildUpdateLog with the
                    // display name from GetPropertyName, and the pieces are joined in property
                    // order.
                    PropertyInfo[] myPropertyInfo = typeof(RentRecordListEntity).GetProperties();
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
            RentRecordListEntity newEntity = new RentRecordListEntity();
            // The base GetProperty reads the old value from the stored row; the empty entity only
            // supplies the key's display name.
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
            // This entity holds the stored values: it is loaded once and used as the old side for
            // every pair.
            RentRecordListEntity newEntity = GetEntity(id);
            StringBuilder sb = new StringBuilder();
            foreach (var parameter in parameters)
            {
                // Each key must be a property name of the entity, because Type.GetProperty returns
                // null for any other key and GetValue then throws.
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
