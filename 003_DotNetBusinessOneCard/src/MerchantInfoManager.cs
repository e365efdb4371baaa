/*
 * Reads and writes merchant rows through the shared BaseManager plumbing, with the constructors
 * choosing the table name, the key column and the identity mode. Inserts and updates both build a
 * SQLBuilder statement, fill it with the same business columns through SetEntity, and then add
 * audit user fields and database-side timestamps. AddEntity decides how the Id column is filled
 * from the Identity and ReturnId flags and the database type, and that same decision sets what it
 * returns. Reads filter a DataTable on one column and pass it to the entity constructor. The
 * GetUpdateLog overloads compare stored values with new ones by reflection and join the
 * BuildUpdateLog output.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// 商户 manager
    /// </summary>
    public class MerchantInfoManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// MerchantInfoManager
        /// </summary>
        public MerchantInfoManager()
        {
            // These three settings are also applied by every chaining constructor: the table name
            // from MerchantInfoEntity, "Id" as the key column, and the entity's identity flag,
            // which AddEntity later reads to decide how Id is filled.
            base.CurrentTableName = MerchantInfoEntity.TableName;
            base.PrimaryKey = "Id";
            base.Identity = MerchantInfoEntity.keyIsIdentity;
        }
        /// <summary>
        /// MerchantInfoManager
        /// </summary>
        /// <param name="tableName">tableName</param>
        public MerchantInfoManager(string tableName)
        {
            // Applies the default settings but takes the table name from the caller, so the same
            // mapping can target another table with identical columns; the sort sequence and the
            // Oracle/Kdbndp sequence names in AddEntity are then derived from this name.
            base.CurrentTableName = tableName;
            base.PrimaryKey = "Id";
            base.Identity = MerchantInfoEntity.keyIsIdentity;
        }
        /// <summary>
        /// MerchantInfoManager
        /// </summary>
        /// <param name="dbHelper">DbHelper</param>
        public MerchantInfoManager(IDbHelper dbHelper) : this()
        {
            // Chains to the default constructor first, so the table and key settings are in place
            // before the database helper is attached.
            base.DbHelper = dbHelper;
        }
        /// <summary>
        /// MerchantInfoManager
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public MerchantInfoManager(BaseUserInfo userInfo) :
            this()
        {
            // The user given here is what AddEntity and UpdateEntity write into the create and
            // modify user columns; without a user those columns are left out of the statement.
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// MerchantInfoManager
        /// </summary>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="userInfo">用户信息</param>
        public MerchantInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// MerchantInfoManager
        /// </summary>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名</param>
        public MerchantInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so it replaces the table name they set.
            base.CurrentTableName = tableName;
        }
        /// <summary>
        /// MerchantInfoManager
        /// </summary>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">系统配置表</param>
        public MerchantInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Keeps the configuration table in the base-class field dtOptionInfo.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加商户
        /// </summary>
        /// <param name="merchantInfoEntity"></param>
        /// <returns></returns>
        public string Add(MerchantInfoEntity merchantInfoEntity)
        {
            // Uses whatever Identity and ReturnId the instance currently holds, including values
            // left by an earlier call to the three-argument overload.
            return AddEntity(merchantInfoEntity);
        }

        /// <summary>
        /// 增加商户
        /// </summary>
        /// <param name="merchantInfoEntity"></param>
        /// <param name="identity"></param>
        /// <param name="returnId"></param>
        /// <returns></returns>
        public string Add(MerchantInfoEntity merchantInfoEntity, bool identity, bool returnId)
        {
            // The flags are stored on the instance rather than passed along, so they stay in
            // effect for every later Add on this manager.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(merchantInfoEntity);
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="merchantInfoEntity"></param>
        /// <returns></returns>
        public int Update(MerchantInfoEntity merchantInfoEntity)
        {
            return UpdateEntity(merchantInfoEntity);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MerchantInfoEntity GetEntity(string id)
        {
            // int.Parse throws for null or non-numeric text such as "12a" before any query runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public MerchantInfoEntity GetEntity(int id)
        {
            // Filters on the Id column and lets the entity constructor populate itself from the
            // resulting DataTable.
            MerchantInfoEntity merchantInfoEntity = new MerchantInfoEntity(GetDataTable(new KeyValuePair<string, object>(MerchantInfoEntity.FieldId, id)));
            return merchantInfoEntity;
        }

        /// <summary>
        /// 按编号获取实体
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public MerchantInfoEntity GetEntityByCode(string code)
        {
            // Same lookup path keyed on the Code column instead of Id.
            MerchantInfoEntity merchantInfoEntity = new MerchantInfoEntity(GetDataTable(new KeyValuePair<string, object>(MerchantInfoEntity.FieldCode, code)));
            return merchantInfoEntity;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="merchantInfoEntity"></param>
        /// <returns></returns>
        public string AddEntity(MerchantInfoEntity merchantInfoEntity)
        {
            // Stays empty unless a branch below fills it, so callers get an empty string whenever
            // the new id is not known here.
            string returnValue = string.Empty;
            // A SortCode of null or 0 counts as unset and is replaced from the current table's
            // sequence, so a caller must give a non-zero value to keep its own ordering.
            if (merchantInfoEntity.SortCode == null || merchantInfoEntity.SortCode == 0)
            {
                merchantInfoEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            // The builder receives both flags because it uses them to decide how the insert is
            // finished and what EndInsert hands back.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, MerchantInfoEntity.FieldId);
            // With Identity off, the caller owns the key and entity.Id is written as given.
            if (Identity == false)
            {
                sqlBuilder.SetValue(MerchantInfoEntity.FieldId, merchantInfoEntity.Id);
            }
            else
            {
                // Identity on, no id wanted back, and Oracle or Kdbndp: the database fills the key
                // from a sequence inside the statement. For a table named MerchantInfo this gives
                // SEQ_MERCHANTINFO.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_MERCHANTINFO on
                // Kdbndp.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Kdbndp))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(MerchantInfoEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Kdbndp)
                    {
                        sqlBuilder.SetFormula(MerchantInfoEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached when ReturnId is true or the database is neither Oracle nor Kdbndp.
                    // Only Oracle and Kdbndp fetch an id in advance here, so that it can be
                    // returned; other types leave the Id column to the database.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Kdbndp))
                    {
                        // A preset Id is kept and written, and returnValue stays empty. A null Id
                        // takes the next sequence value, and returnValue is still empty at this
                        // point, so the sequence manager is always called. For example, a reply of
                        // "105" sets Id to 105 and makes "105" the return value. A non-numeric
                        // reply makes int.Parse throw before anything is inserted.
                        if (merchantInfoEntity.Id == null)
                        {
                            if (String.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager manager = new BaseSequenceManager(DbHelper, Identity);
                                returnValue = manager.GetSequence(CurrentTableName);
                            }
                            merchantInfoEntity.Id = int.Parse(returnValue);
                        }
                        sqlBuilder.SetValue(MerchantInfoEntity.FieldId, merchantInfoEntity.Id);
                    }
                }
            }

            // Business columns are added after the key choice; the same helper feeds UpdateEntity,
            // so both statements share one column list.
            SetEntity(sqlBuilder, merchantInfoEntity);

            // Create and modify user columns are included only when a user is attached; otherwise
            // they are absent from the insert.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(MerchantInfoEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(MerchantInfoEntity.FieldCreateBy, UserInfo.RealName);
            }

            // Timestamps come from the database clock through SetDBNow and are written whether or
            // not a user is attached.
            sqlBuilder.SetDBNow(MerchantInfoEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(MerchantInfoEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(MerchantInfoEntity.FieldModifiedBy, UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(MerchantInfoEntity.FieldModifiedOn);
            // Only SqlServer and MySql with Identity take the EndInsert result as the new id.
            // Every other case returns returnValue: the prefetched sequence value on Oracle or
            // Kdbndp with ReturnId and a null Id, and an empty string otherwise.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                returnValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }

            return returnValue;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="merchantInfoEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(MerchantInfoEntity merchantInfoEntity)
        {
            // Built without the identity flags, since an update never produces a key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every column listed in SetEntity is included with whatever the entity currently
            // holds, so a partly filled entity also sends its empty properties.
            SetEntity(sqlBuilder, merchantInfoEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(MerchantInfoEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(MerchantInfoEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // Only the modify columns change; the create columns written by AddEntity keep their
            // stored values.
            sqlBuilder.SetDBNow(MerchantInfoEntity.FieldModifiedOn);
            // The row is matched on Id alone, and EndUpdate's result is returned to the caller as
            // is.
            sqlBuilder.SetWhere(MerchantInfoEntity.FieldId, merchantInfoEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Maps each business property to its column for both insert and update. A new column needs
        /// one line here to be written by both paths, while Id and the create and modify audit
        /// columns are set by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, MerchantInfoEntity merchantInfoEntity)
        {
            sqlBuilder.SetValue(MerchantInfoEntity.FieldCode, merchantInfoEntity.Code);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldName, merchantInfoEntity.Name);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldMerchanAddr, merchantInfoEntity.MerchanAddr);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldMerchanPerson, merchantInfoEntity.MerchanPerson);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldMerchanTel, merchantInfoEntity.MerchanTel);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldSortCode, merchantInfoEntity.SortCode);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldDeletionStateCode, merchantInfoEntity.DeletionStateCode);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldEnabled, merchantInfoEntity.Enabled);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldDescription, merchantInfoEntity.Description);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldParentid, merchantInfoEntity.Parentid);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldIType, merchantInfoEntity.IType);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldOpenForm, merchantInfoEntity.OpenForm);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldActModel, merchantInfoEntity.ActModel);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldSaleprinttimes, merchantInfoEntity.Saleprinttimes);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldFundprinttimes, merchantInfoEntity.Fundprinttimes);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldMoneyAccountId, merchantInfoEntity.MoneyAccountId);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldCanSaleAllTicket, merchantInfoEntity.CanSaleAllTicket);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldCanSaleAllPos, merchantInfoEntity.CanSaleAllPos);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldCanSaleAllFood, merchantInfoEntity.CanSaleAllFood);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldFenZhanMoney, merchantInfoEntity.FenZhanMoney);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldBFenZhan, merchantInfoEntity.BFenZhan);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldFenZhanRate, merchantInfoEntity.FenZhanRate);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldCashType, merchantInfoEntity.CashType);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldCashLowMoney, merchantInfoEntity.CashLowMoney);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldCashOnDays, merchantInfoEntity.CashOnDays);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldCashShopCount, merchantInfoEntity.CashShopCount);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldCashOnSelectDays, merchantInfoEntity.CashOnSelectDays);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldCashOnTimes, merchantInfoEntity.CashOnTimes);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldCaterPrintID, merchantInfoEntity.CaterPrintID);

            sqlBuilder.SetValue(MerchantInfoEntity.FieldCaterPrintID2, merchantInfoEntity.CaterPrintID2);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Passes an Id filter to the base Delete and returns its result.
            return Delete(new KeyValuePair<string, object>(MerchantInfoEntity.FieldId, id));
        }

        /// <summary>
        /// 获取更改记录
        /// </summary>
        /// <param name="newEntity">新的实体</param>
        /// <returns>复杂Json</returns>
        public string GetUpdateLog(MerchantInfoEntity newEntity)
        {
            // The stored row is found through the new entity's Id; a null Id turns into an empty
            // string, which int.Parse rejects with an exception.
            MerchantInfoEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strLog = new StringBuilder();
            // Entries are built only when both objects have the same runtime type and Equals
            // reports a difference; otherwise the result is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                //完整实体日志抽象演示代码，实体根据情况使用此代码

                //判断是否相同类型的实体，如果不是使用最外层的方式

                PropertyInfo[] oldPropertys = typeof(MerchantInfoEntity).GetProperties();
                // Every public property is compared, audit fields included, and each old/new pair
                // goes to BuildUpdateLog. GetProperties does not guarantee property order, so the
                // order of entries in the log is not fixed.
                for (int i = 0; i < oldPropertys.Length; i++)
                {
                    //获取旧字段的值
                    object oldValue = (oldPropertys[i].GetValue(oldEntity, null));
                    //获取新字段的值
                    object newValue = (oldPropertys[i].GetValue(newEntity, null));
                    strLog.Append(BuildUpdateLog(oldPropertys[i].Name, newEntity.GetPropertyName(oldPropertys[i].Name), oldValue, newValue));
                }
            }
            return strLog.ToString();
        }

        /// <summary>
        /// 获取更改记录
        /// </summary>
        /// <param name="id">原实体ID</param>
        /// <param name="parameter">新的实体内容</param>
        /// <returns>Json</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // A blank entity is enough because it is only used to look up the display name; the
            // old value is read from the stored row by GetProperty, so no full entity is loaded.
            MerchantInfoEntity oldEntity = new MerchantInfoEntity();
            //获取旧字段的值
            object oldValue = GetProperty(id, parameter.Key);
            //获取新字段的值
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取更改记录
        /// </summary>
        /// <param name="id">原实体ID</param>
        /// <param name="parameters">新的实体内容（字典）</param>
        /// <returns>JSON</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored row once and reads every old value from it.
            MerchantInfoEntity oldEntity = GetEntity(id);
            StringBuilder strLog = new StringBuilder();
            // Each key must exactly match a property name of the entity, case included.
            // Type.GetProperty returns null for an unknown name, and the GetValue call after it
            // then throws.
            foreach (KeyValuePair<string, object> item in parameters)
            {
                //获取原始字段的值
                object oldValue = oldEntity.GetType().GetProperty(item.Key).GetValue(oldEntity, null);
                //获取新字段的值
                object newValue = item.Value;
                strLog.Append(BuildUpdateLog(item.Key, oldEntity.GetPropertyName(item.Key), oldValue, newValue));
            }
            return strLog.ToString();
        }
    }
}
