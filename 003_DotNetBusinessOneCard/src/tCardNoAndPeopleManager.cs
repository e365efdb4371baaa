/*
 * Reads and writes rows that link a card number to its holder, on the table named by
 * tCardNoAndPeopleEntity.TableName unless a constructor overrides it. Add and AddEntity build an
 * INSERT with SQLBuilder, Update and UpdateEntity build an UPDATE, and both call SetEntity for the
 * business columns. Both then add the audit columns. How the primary key is produced depends on
 * the Identity and ReturnId flags held on the manager and on the database type. The GetUpdateLog
 * overloads load the stored row and pass old and new values, property by property, to
 * BuildUpdateLog.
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
    /// 票卡和卡持有人对应关系
    /// </summary>
    public class tCardNoAndPeopleManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Sets the table, the key column "Id" and the identity flag from the entity. Every
        /// constructor that chains to this() starts from these values.
        /// </summary>
        public tCardNoAndPeopleManager()
        {
            CurrentTableName = tCardNoAndPeopleEntity.TableName;
            PrimaryKey = "Id";
            Identity = tCardNoAndPeopleEntity.keyIsIdentity;
        }
        
        /// <summary>
        /// Does not chain to this(), so it sets the same key column and identity flag itself, for a
        /// table with the same columns under another name.
        /// </summary>
        public tCardNoAndPeopleManager(string tableName)
        {
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tCardNoAndPeopleEntity.keyIsIdentity;
        }

        public tCardNoAndPeopleManager(IDbHelper dbHelper) : this()
        {
            DbHelper = dbHelper;
        }

        public tCardNoAndPeopleManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        public tCardNoAndPeopleManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// Runs this(), then sets DbHelper and UserInfo, and then replaces the table name that
        /// this() set.
        /// </summary>
        public tCardNoAndPeopleManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }
        
        /// <summary>
        /// Keeps the option table on the base field dtOptionInfo.
        /// </summary>
        public tCardNoAndPeopleManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加
        /// </summary>
        public string Add(tCardNoAndPeopleEntity tCardNoAndPeopleEntity)
        {
            return AddEntity(tCardNoAndPeopleEntity);
        }

        /// <summary>
        /// 增加
        /// </summary>
        public string Add(tCardNoAndPeopleEntity tCardNoAndPeopleEntity, bool identity, bool returnId)
        {
            // These flags stay set on this instance, so later Add calls on the same manager also
            // use them.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tCardNoAndPeopleEntity);
        }

        /// <summary>
        /// 更新
        /// </summary>
        public int Update(tCardNoAndPeopleEntity tCardNoAndPeopleEntity)
        {
            return UpdateEntity(tCardNoAndPeopleEntity);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>tCardNoAndPeopleEntity</returns>
        public tCardNoAndPeopleEntity GetEntity(string id)
        {
            // int.Parse throws FormatException for a non-numeric id and OverflowException for a
            // value outside the int range.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>tCardNoAndPeopleEntity</returns>
        public tCardNoAndPeopleEntity GetEntity(int id)
        {
            // Filters on the Id column and builds the entity from the DataTable that is returned.
            tCardNoAndPeopleEntity tCardNoAndPeopleEntity = new tCardNoAndPeopleEntity(GetDataTable(new KeyValuePair<string, object>(tCardNoAndPeopleEntity.FieldId, id)));
            return tCardNoAndPeopleEntity;
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>tCardNoAndPeopleEntity</returns>
        public tCardNoAndPeopleEntity GetEntityByCode(string code)
        {
            // Same as GetEntity, but filters on the Code column.
            tCardNoAndPeopleEntity tCardNoAndPeopleEntity = new tCardNoAndPeopleEntity(GetDataTable(new KeyValuePair<string, object>(tCardNoAndPeopleEntity.FieldCode, code)));
            return tCardNoAndPeopleEntity;
        }

        /// <summary>
        /// 增加
        /// </summary>
        public string AddEntity(tCardNoAndPeopleEntity tCardNoAndPeopleEntity)
        {
            // The return value. It stays empty unless a key is taken from a sequence below, or is
            // returned by the insert itself.
            string id = string.Empty;
            // 默认自动生成编号
            if (tCardNoAndPeopleEntity.SortCode == null || tCardNoAndPeopleEntity.SortCode == 0)
            {
                // A SortCode of null or 0 is replaced by the next value from BaseClass.GetSequence
                // for this table. Any other value is kept.
                tCardNoAndPeopleEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder builder = new SQLBuilder(DbHelper, Identity, ReturnId);
            builder.BeginInsert(CurrentTableName, tCardNoAndPeopleEntity.FieldId);
            // Without Identity, the Id the caller set on the entity is written as it is.
            if (!Identity)
            {
                builder.SetValue(tCardNoAndPeopleEntity.FieldId, tCardNoAndPeopleEntity.Id);
            }
            else
            {
                if (!ReturnId)
                {
                    // With Identity but no ReturnId, the database fills the key from a sequence
                    // named after the upper-cased table. For a table named tAbc, Oracle gets
                    // SEQ_TABC.NEXTVAL and SQL Server gets NEXT VALUE FOR SEQ_TABC. Other database
                    // types get no Id column here.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        builder.SetFormula(tCardNoAndPeopleEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        builder.SetFormula(tCardNoAndPeopleEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // With both flags, and only on Oracle or SQL Server, the key is decided before
                    // the insert, so the caller can learn it.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // An Id already on the entity is kept. In that case id stays empty, so
                        // AddEntity returns an empty string.
                        if (tCardNoAndPeopleEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                // 从数据库中获取主键
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                id = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // The sequence value comes back as a string. It is parsed into the
                            // entity's Id, and the same string is what AddEntity returns.
                            tCardNoAndPeopleEntity.Id = int.Parse(id);
                        }
                        builder.SetValue(tCardNoAndPeopleEntity.FieldId, tCardNoAndPeopleEntity.Id);
                    }
                }
            }
            // Writes the business columns, then the audit columns. The user columns are set only
            // when UserInfo is present. The creation and modification times are always set through
            // SetDBNow.
            SetEntity(builder, tCardNoAndPeopleEntity);
            if (UserInfo != null)
            {
                builder.SetValue(tCardNoAndPeopleEntity.FieldCreateUserId, UserInfo.Id);
                builder.SetValue(tCardNoAndPeopleEntity.FieldCreateBy, UserInfo.RealName);
            }
            builder.SetDBNow(tCardNoAndPeopleEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                builder.SetValue(tCardNoAndPeopleEntity.FieldModifiedUserId, UserInfo.Id);
                builder.SetValue(tCardNoAndPeopleEntity.FieldModifiedBy, UserInfo.RealName);
            }
            builder.SetDBNow(tCardNoAndPeopleEntity.FieldModifiedOn);
            // With Identity on MySQL or Access, no key was written above, so the value that
            // EndInsert returns is taken as the new key. In every other case that value is
            // discarded.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                id = builder.EndInsert().ToString();
            }
            else
            {
                builder.EndInsert();
            }
            // Holds the sequence value, the MySQL or Access key, or an empty string.
            return id;
        }

        /// <summary>
        /// 更新
        /// </summary>
        public int UpdateEntity(tCardNoAndPeopleEntity tCardNoAndPeopleEntity)
        {
            // Rewrites every column that SetEntity lists, SortCode included, plus the Modified
            // audit columns. The Create audit columns are left as they were.
            SQLBuilder builder = new SQLBuilder(DbHelper);
            builder.BeginUpdate(CurrentTableName);
            SetEntity(builder, tCardNoAndPeopleEntity);
            if (UserInfo != null)
            {
                builder.SetValue(tCardNoAndPeopleEntity.FieldModifiedUserId, UserInfo.Id);
                builder.SetValue(tCardNoAndPeopleEntity.FieldModifiedBy, UserInfo.RealName);
            }
            builder.SetDBNow(tCardNoAndPeopleEntity.FieldModifiedOn);
            // Targets only the row whose Id equals the entity's Id.
            builder.SetWhere(tCardNoAndPeopleEntity.FieldId, tCardNoAndPeopleEntity.Id, null, " AND ");
            // Returns the int that EndUpdate gives back.
            return builder.EndUpdate();
        }


        /// <summary>
        /// 设置实体属性
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tCardNoAndPeopleEntity tCardNoAndPeopleEntity)
        {
            		 // Lists every business column except Id and the audit columns. Both insert
            		 // and update use this list, so a column added here is written by both.
            		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldCode, tCardNoAndPeopleEntity.Code);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldName, tCardNoAndPeopleEntity.Name);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldCardno, tCardNoAndPeopleEntity.Cardno);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldKind_No, tCardNoAndPeopleEntity.Kind_No);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldOrderno, tCardNoAndPeopleEntity.Orderno);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldPeopleID, tCardNoAndPeopleEntity.PeopleID);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldDisCount, tCardNoAndPeopleEntity.DisCount);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldTicketSaleDiscountID, tCardNoAndPeopleEntity.TicketSaleDiscountID);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldWillMoney, tCardNoAndPeopleEntity.WillMoney);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldYouHuiMoney, tCardNoAndPeopleEntity.YouHuiMoney);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldRec_Money, tCardNoAndPeopleEntity.Rec_Money);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldBeginDate, tCardNoAndPeopleEntity.BeginDate);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldEndDate, tCardNoAndPeopleEntity.EndDate);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldEnabled, tCardNoAndPeopleEntity.Enabled);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldDeletionStateCode, tCardNoAndPeopleEntity.DeletionStateCode);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldSortCode, tCardNoAndPeopleEntity.SortCode);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldDescription, tCardNoAndPeopleEntity.Description);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldPaidtype, tCardNoAndPeopleEntity.Paidtype);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldSocialno, tCardNoAndPeopleEntity.Socialno);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldSocialNM, tCardNoAndPeopleEntity.SocialNM);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldBPicInEquip, tCardNoAndPeopleEntity.BPicInEquip);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldIDNumber, tCardNoAndPeopleEntity.IDNumber);
		 sqlBuilder.SetValue(tCardNoAndPeopleEntity.FieldBSFZ, tCardNoAndPeopleEntity.BSFZ);

        }
        

        /// <summary>
        /// 删除
        /// </summary>
        public int Delete(int id)
        {
            // Wraps the id as an Id column filter for the base Delete and returns its result.
            return Delete(new KeyValuePair<string, object>(tCardNoAndPeopleEntity.FieldId, id));
        }
        
        /// <summary>
        /// 更新对比
        /// </summary>
        public string GetUpdateLog(tCardNoAndPeopleEntity newEntity)
        {
            // Reloads the stored row through the string overload. A null Id becomes "", and
            // int.Parse then throws FormatException.
            tCardNoAndPeopleEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder stringBuilder = new StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // When Equals reports the two entities as equal, the result is an empty string.
                if (!oldEntity.Equals(newEntity))
                {
                    // Visits each public property in the order reflection returns them and appends
                    // one BuildUpdateLog result for each.
                    PropertyInfo[] properties = typeof(tCardNoAndPeopleEntity).GetProperties();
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
            // A blank entity is created here only to call GetPropertyName.
            tCardNoAndPeopleEntity tCardNoAndPeopleEntity = new tCardNoAndPeopleEntity();
            // Reads the single stored column through GetProperty instead of loading the whole
            // entity.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tCardNoAndPeopleEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 更新对比
        /// </summary>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored entity once and reads every requested key from it.
            tCardNoAndPeopleEntity oldEntity = GetEntity(id);
            StringBuilder stringBuilder = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must match a property name exactly, including case. Otherwise
                // GetProperty returns null and GetValue throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                stringBuilder.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return stringBuilder.ToString();
        }
    }
}
