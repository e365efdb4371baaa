/*
 * Reads and writes card-number change records, on the table named by tCardnoLogEntity.TableName
 * unless a constructor overrides it. AddEntity builds an INSERT and UpdateEntity builds an UPDATE
 * through SQLBuilder, and both call SetEntity for the business columns before adding the audit
 * columns. The primary key comes from the caller, a database sequence, a fetched sequence value,
 * or the insert result. Which one depends on the Identity and ReturnId flags and on the database
 * type. The GetUpdateLog overloads compare stored and new values through BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.ServiceModel;
using System.Reflection;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡号变更记录
    /// </summary>
    public class tCardnoLogManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Sets the table and the key column "Id". Identity is left at whatever BaseManager gives
        /// it.
        /// </summary>
        public tCardnoLogManager()
        {
            CurrentTableName = tCardnoLogEntity.TableName;
            PrimaryKey = "Id";
        }
        
        /// <summary>
        /// Does not chain to this(), so only the table name is set here.
        /// </summary>
        public tCardnoLogManager(string tableName)
        {
            CurrentTableName = tableName;
        }

        public tCardnoLogManager(IDbHelper dbHelper) : this()
        {
            DbHelper = dbHelper;
        }

        public tCardnoLogManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        public tCardnoLogManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// Chains through this() and then DbHelper and UserInfo, and finally replaces the table
        /// name.
        /// </summary>
        public tCardnoLogManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }
        
        /// <summary>
        /// Keeps the option table on the base field dtOptionInfo.
        /// </summary>
        public tCardnoLogManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加
        /// </summary>
        public string Add(tCardnoLogEntity tCardnoLogEntity)
        {
            return AddEntity(tCardnoLogEntity);
        }

        /// <summary>
        /// 增加
        /// </summary>
        public string Add(tCardnoLogEntity tCardnoLogEntity, bool identity, bool returnId)
        {
            // Both flags are kept on the instance and apply to later inserts as well.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tCardnoLogEntity);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public int Update(tCardnoLogEntity tCardnoLogEntity)
        {
            return UpdateEntity(tCardnoLogEntity);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>tCardnoLogEntity</returns>
        public tCardnoLogEntity GetEntity(string id)
        {
            // Throws FormatException for a non-numeric id and OverflowException beyond the int
            // range.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>tCardnoLogEntity</returns>
        public tCardnoLogEntity GetEntity(int id)
        {
            // Builds the entity from the rows whose Id column matches.
            tCardnoLogEntity tCardnoLogEntity = new tCardnoLogEntity(GetDataTable(new KeyValuePair<string, object>(tCardnoLogEntity.FieldId, id)));
            return tCardnoLogEntity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>tCardnoLogEntity</returns>
        public tCardnoLogEntity GetEntityByCode(string code)
        {
            // Same lookup, filtered on the Code column.
            tCardnoLogEntity tCardnoLogEntity = new tCardnoLogEntity(GetDataTable(new KeyValuePair<string, object>(tCardnoLogEntity.FieldCode, code)));
            return tCardnoLogEntity;
        }

        /// <summary>
        /// 增加
        /// </summary>
        public string AddEntity(tCardnoLogEntity tCardnoLogEntity)
        {
            string id = string.Empty;
            // 默认自动生成编号
            if (tCardnoLogEntity.SortCode == null || tCardnoLogEntity.SortCode == 0)
            {
                // A SortCode of null or 0 is replaced by BaseClass.GetSequence for the current
                // table. Any other value is kept.
                tCardnoLogEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder builder = new SQLBuilder(DbHelper, Identity, ReturnId);
            builder.BeginInsert(CurrentTableName, tCardnoLogEntity.FieldId);
            if (!Identity)
            {
                // Without Identity, the caller's Id goes into the insert.
                builder.SetValue(tCardnoLogEntity.FieldId, tCardnoLogEntity.Id);
            }
            else
            {
                if (!ReturnId)
                {
                    // Identity without ReturnId: Oracle and SQL Server fill the key from SEQ_ plus
                    // the upper-cased table name. Other database types write no Id.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        builder.SetFormula(tCardnoLogEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        builder.SetFormula(tCardnoLogEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Identity with ReturnId on Oracle or SQL Server: the key is fetched before
                    // the insert.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // A preset Id is used as it is, and the method then returns an empty
                        // string.
                        if (tCardnoLogEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                // 从数据库中获取主键
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                id = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // The fetched sequence string is parsed into the Id and is also
                            // returned.
                            tCardnoLogEntity.Id = int.Parse(id);
                        }
                        builder.SetValue(tCardnoLogEntity.FieldId, tCardnoLogEntity.Id);
                    }
                }
            }
            SetEntity(builder, tCardnoLogEntity);
            // User columns are set only when UserInfo is present. Both timestamps are set through
            // SetDBNow either way.
            if (UserInfo != null)
            {
                builder.SetValue(tCardnoLogEntity.FieldCreateUserId, UserInfo.Id);
                builder.SetValue(tCardnoLogEntity.FieldCreateBy, UserInfo.RealName);
            }
            builder.SetDBNow(tCardnoLogEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                builder.SetValue(tCardnoLogEntity.FieldModifiedUserId, UserInfo.Id);
                builder.SetValue(tCardnoLogEntity.FieldModifiedBy, UserInfo.RealName);
            }
            builder.SetDBNow(tCardnoLogEntity.FieldModifiedOn);
            // On MySQL or Access with Identity, EndInsert's result is taken as the new key.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                id = builder.EndInsert().ToString();
            }
            else
            {
                builder.EndInsert();
            }
            // Holds the fetched sequence value, the MySQL or Access key, or an empty string.
            return id;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public int UpdateEntity(tCardnoLogEntity tCardnoLogEntity)
        {
            // Writes every SetEntity column and the Modified audit columns, but not the Create
            // ones.
            SQLBuilder builder = new SQLBuilder(DbHelper);
            builder.BeginUpdate(CurrentTableName);
            SetEntity(builder, tCardnoLogEntity);
            if (UserInfo != null)
            {
                builder.SetValue(tCardnoLogEntity.FieldModifiedUserId, UserInfo.Id);
                builder.SetValue(tCardnoLogEntity.FieldModifiedBy, UserInfo.RealName);
            }
            builder.SetDBNow(tCardnoLogEntity.FieldModifiedOn);
            // Limits the update to the row with the entity's Id.
            builder.SetWhere(tCardnoLogEntity.FieldId, tCardnoLogEntity.Id, null, " AND ");
            return builder.EndUpdate();
        }


        /// <summary>
        /// 设置实体属性
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tCardnoLogEntity tCardnoLogEntity)
        {
            		 // Lists every business column, without Id or the audit columns. Insert and
            		 // update share it.
            		 sqlBuilder.SetValue(tCardnoLogEntity.FieldName, tCardnoLogEntity.Name);
		 sqlBuilder.SetValue(tCardnoLogEntity.FieldCode, tCardnoLogEntity.Code);
		 sqlBuilder.SetValue(tCardnoLogEntity.FieldCardNO, tCardnoLogEntity.CardNO);
		 sqlBuilder.SetValue(tCardnoLogEntity.FieldLog, tCardnoLogEntity.Log);
		 sqlBuilder.SetValue(tCardnoLogEntity.FieldEnabled, tCardnoLogEntity.Enabled);
		 sqlBuilder.SetValue(tCardnoLogEntity.FieldDeletionStateCode, tCardnoLogEntity.DeletionStateCode);
		 sqlBuilder.SetValue(tCardnoLogEntity.FieldSortCode, tCardnoLogEntity.SortCode);
		 sqlBuilder.SetValue(tCardnoLogEntity.FieldDescription, tCardnoLogEntity.Description);

        }
        

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(int id)
        {
            // Passes the id as an Id column filter to the base Delete.
            return Delete(new KeyValuePair<string, object>(tCardnoLogEntity.FieldId, id));
        }
        
        /// <summary>
        /// 更新对比
        /// </summary>
        public string GetUpdateLog(tCardnoLogEntity newEntity)
        {
            // A null Id becomes "" and makes int.Parse throw FormatException.
            tCardnoLogEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder stringBuilder = new StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // Entities that Equals reports as equal produce an empty string.
                if (!oldEntity.Equals(newEntity))
                {
                    // Appends one BuildUpdateLog result for each public property, old value
                    // against new.
                    PropertyInfo[] properties = typeof(tCardnoLogEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object oldValue = properties[i].GetValue(oldEntity, null);
                        object newValue = properties[i].GetValue(newEntity, null);
                        stringBuilder.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                    }
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 更新对比
        /// </summary>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This entity serves only to look up the display name for the key.
            tCardnoLogEntity tCardnoLogEntity = new tCardnoLogEntity();
            // Reads just the one stored column by id.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tCardnoLogEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 更新对比
        /// </summary>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // One load, then each key is read from it by reflection.
            tCardnoLogEntity oldEntity = GetEntity(id);
            StringBuilder stringBuilder = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // A key that is not an exact property name makes GetProperty return null, and this
                // line then throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                stringBuilder.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return stringBuilder.ToString();
        }
    }
}
