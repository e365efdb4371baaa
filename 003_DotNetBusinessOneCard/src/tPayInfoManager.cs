/*
 * Persists tPayInfoEntity objects as rows of one table, building on the BaseManager query and
 * delete helpers. The constructors fix the table name, the "Id" primary key and the Identity flag.
 * Add and Update go through AddEntity and UpdateEntity, which both call SetEntity for the shared
 * column list and then add audit columns taken from UserInfo. Identity and ReturnId are instance
 * state: the three-argument Add overwrites them, and they stay changed for every later insert on
 * the same object. The GetUpdateLog overloads load the stored row and pass each old/new value pair
 * to BuildUpdateLog to build a change text.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;
    using DotNet.Utilities;

    /// <summary>
    /// 服务器端的tPayInfo业务逻辑BL。
    /// </summary>
    public class tPayInfoManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 初始化<see cref="tPayInfoManager"/>类的新实例。
        /// </summary>
        public tPayInfoManager()
        {
            // The table name, key column and identity flag all come from the entity type, so a
            // manager built this way writes to the entity's own table.
            this.CurrentTableName = tPayInfoEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tPayInfoEntity.keyIsIdentity;
        }

        /// <summary>
        /// 初始化<see cref="tPayInfoManager"/>类的新实例。
        /// </summary>
        /// <param name="tableName">表名。</param>
        public tPayInfoManager(string tableName)
        {
            // This constructor does not chain to the parameterless one, so it repeats the key and
            // identity setup and replaces only the table name.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tPayInfoEntity.keyIsIdentity;
        }

        /// <summary>
        /// 初始化<see cref="tPayInfoManager"/>类的新实例。
        /// </summary>
        /// <param name="dbHelper">数据访问者。</param>
        public tPayInfoManager(IDbHelper dbHelper)
            : this()
        {
            // This runs after this(), so the table, key and identity defaults are already in place
            // when the helper is attached.
            base.DbHelper = dbHelper;
        }

        /// <summary>
        /// 初始化<see cref="tPayInfoManager"/>类的新实例。
        /// </summary>
        /// <param name="userInfo">用户。</param>
        public tPayInfoManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 初始化<see cref="tPayInfoManager"/>类的新实例。
        /// </summary>
        /// <param name="dbHelper">数据访问者。</param>
        /// <param name="userInfo">用户。</param>
        public tPayInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // The chain runs in order: this() sets the defaults, this(dbHelper) sets DbHelper,
            // then the user is stored. UserInfo supplies the CreateUserId, CreateBy,
            // ModifiedUserId and ModifiedBy values in AddEntity and UpdateEntity.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 初始化<see cref="tPayInfoManager"/>类的新实例。
        /// </summary>
        /// <param name="dbHelper">数据访问者。</param>
        /// <param name="userInfo">用户。</param>
        /// <param name="tableName">表名。</param>
        public tPayInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // This is assigned after the chained constructors, so it replaces the entity's default
            // table name.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 初始化<see cref="tPayInfoManager"/>类的新实例。
        /// </summary>
        /// <param name="dbHelper">数据访问者。</param>
        /// <param name="userInfo">用户。</param>
        /// <param name="dtOptionInfo">列配置表。</param>
        public tPayInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="tPayInfoEntity">实体。</param>
        /// <returns>主键。</returns>
        public string Add(tPayInfoEntity tPayInfoEntity)
        {
            // Uses whatever Identity and ReturnId the instance currently holds, including values
            // left by an earlier three-argument Add.
            return this.AddEntity(tPayInfoEntity);
        }

        public string Add(tPayInfoEntity tPayInfoEntity, bool identity, bool returnId)
        {
            // These assignments persist on the manager, so later calls to Add(entity) on the same
            // instance keep them rather than falling back to keyIsIdentity.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tPayInfoEntity);
        }

        /// <summary>
        /// 更新。
        /// </summary>
        /// <param name="tPayInfoEntity">实体。</param>
        /// <returns>影响的行数。</returns>
        public int Update(tPayInfoEntity tPayInfoEntity)
        {
            return this.UpdateEntity(tPayInfoEntity);
        }

        /// <summary>
        /// 获取。
        /// </summary>
        /// <param name="id">主键。</param>
        /// <returns>tPayInfo实体。</returns>
        public tPayInfoEntity GetEntity(string id)
        {
            // int.Parse throws FormatException for non-numeric text and ArgumentNullException for
            // null, before any database access.
            return this.GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取。
        /// </summary>
        /// <param name="id">主键。</param>
        /// <returns>tPayInfo实体。</returns>
        public tPayInfoEntity GetEntity(int id)
        {
            // Filters on the Id column through the base GetDataTable and builds the entity from
            // the returned table.
            tPayInfoEntity entity = new tPayInfoEntity(this.GetDataTable(new KeyValuePair<string, object>(tPayInfoEntity.FieldId, id), 0, null));
            return entity;
        }

        /// <summary>
        /// 根据Code获取。
        /// </summary>
        /// <param name="code">编码。</param>
        /// <returns>tPayInfo实体。</returns>
        public tPayInfoEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but filtered on the Code column instead of the key.
            tPayInfoEntity entity = new tPayInfoEntity(this.GetDataTable(new KeyValuePair<string, object>(tPayInfoEntity.FieldCode, code), 0, null));
            return entity;
        }

        /// <summary>
        /// 添加。
        /// </summary>
        /// <param name="tPayInfoEntity">实体。</param>
        /// <returns>主键。</returns>
        public string AddEntity(tPayInfoEntity tPayInfoEntity)
        {
            // 得到最大的显示次序
            string result = string.Empty;
            // SortCode is filled before SetEntity runs, so the generated order value ends up in
            // the INSERT. This also changes the caller's entity object.
            if (tPayInfoEntity.SortCode == null || tPayInfoEntity.SortCode == 0)
            {
                tPayInfoEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            // The builder receives Identity and ReturnId at construction and the key column here;
            // the branches below decide how, if at all, a value for Id is supplied.
            sqlBuilder.BeginInsert(this.CurrentTableName, tPayInfoEntity.FieldId);

            // There are three Id cases. With Identity false, the entity's own Id is written. With
            // Identity true on Oracle or DB2 without ReturnId, a sequence expression is inserted.
            // With Identity true and ReturnId on Oracle or DB2, a sequence value is fetched first.
            // On other databases with Identity true, no Id value is set here.
            if (!this.Identity)
            {
                // 如果是自动增加的，不应该传入这个值
                sqlBuilder.SetValue(tPayInfoEntity.FieldId, tPayInfoEntity.Id);
            }
            else
            {
                // Only Oracle and DB2 reach the sequence formulas, and the sequence name is "SEQ_"
                // plus the upper-cased table name. For a table named tPayInfo this gives
                // SEQ_TPAYINFO.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_TPAYINFO on DB2.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tPayInfoEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }

                    if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tPayInfoEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Identity is always true in this branch, so the test reduces to Oracle or DB2
                    // with ReturnId set.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (tPayInfoEntity.Id == null)
                        {
                            // result is still the initial empty string at this point, so a
                            // sequence value is always fetched when Id is null.
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, Identity);
                                result = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }

                            // The fetched key stays in result and is also written to the entity,
                            // so the caller gets it both as the return value and on the object.
                            // int.Parse throws if the sequence text is not numeric.
                            tPayInfoEntity.Id = int.Parse(result);
                        }

                        // When the caller already set Id, that value is inserted as given and
                        // result stays empty.
                        sqlBuilder.SetValue(tPayInfoEntity.FieldId, tPayInfoEntity.Id);
                    }
                }
            }

            // The audit columns are added after SetEntity. CreateOn and ModifiedOn are set on
            // every insert, but the user columns only when UserInfo is not null.
            SetEntity(sqlBuilder, tPayInfoEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tPayInfoEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPayInfoEntity.FieldCreateBy, this.UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(tPayInfoEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tPayInfoEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPayInfoEntity.FieldModifiedBy, this.UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(tPayInfoEntity.FieldModifiedOn);

            // Only the SQL Server and Access identity path takes the key from EndInsert. Every
            // other path returns result as left above: the sequence value from the Oracle/DB2
            // ReturnId path, or otherwise an empty string. For example, Identity false on any
            // database returns "".
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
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
        /// 更新。
        /// </summary>
        /// <param name="tPayInfoEntity">实体。</param>
        /// <returns>影响的行数。</returns>
        public int UpdateEntity(tPayInfoEntity tPayInfoEntity)
        {
            // This is a plain builder without identity flags, because an UPDATE never generates a
            // key.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Every column listed in SetEntity is included in the UPDATE, whatever its value on
            // the entity. The Create columns are not touched, so they keep their inserted values.
            SetEntity(sqlBuilder, tPayInfoEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tPayInfoEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tPayInfoEntity.FieldModifiedBy, this.UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(tPayInfoEntity.FieldModifiedOn);
            // The WHERE clause uses only the entity's Id.
            sqlBuilder.SetWhere(tPayInfoEntity.FieldId, tPayInfoEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 设置tPayInfo实体。
        /// </summary>
        /// <param name="sqlBuilder">动态SQL创建者。</param>
        /// <param name="tPayInfoEntity">实体。</param>
        private void SetEntity(SQLBuilder sqlBuilder, tPayInfoEntity tPayInfoEntity)
        {
            // This is the single column list used by both insert and update, so a new table column
            // must be added here to be written by either. Id and the Create/Modified audit columns
            // are left to the callers.
            sqlBuilder.SetValue(tPayInfoEntity.FieldCode, tPayInfoEntity.Code);
            sqlBuilder.SetValue(tPayInfoEntity.FieldName, tPayInfoEntity.Name);
            sqlBuilder.SetValue(tPayInfoEntity.FieldPayMoney, tPayInfoEntity.PayMoney);
            sqlBuilder.SetValue(tPayInfoEntity.FieldAuth_code, tPayInfoEntity.Auth_code);
            sqlBuilder.SetValue(tPayInfoEntity.FieldMakeDate, tPayInfoEntity.MakeDate);
            sqlBuilder.SetValue(tPayInfoEntity.FieldOut_trade_no, tPayInfoEntity.Out_trade_no);
            sqlBuilder.SetValue(tPayInfoEntity.FieldOri_out_trade_no, tPayInfoEntity.Ori_out_trade_no);
            sqlBuilder.SetValue(tPayInfoEntity.FieldCommitDate, tPayInfoEntity.CommitDate);
            sqlBuilder.SetValue(tPayInfoEntity.FieldPayStatus, tPayInfoEntity.PayStatus);
            sqlBuilder.SetValue(tPayInfoEntity.FieldPayStatusDesc, tPayInfoEntity.PayStatusDesc);
            sqlBuilder.SetValue(tPayInfoEntity.FieldMakeuser, tPayInfoEntity.Makeuser);
            sqlBuilder.SetValue(tPayInfoEntity.FieldOrderno, tPayInfoEntity.Orderno);
            sqlBuilder.SetValue(tPayInfoEntity.FieldPayid, tPayInfoEntity.Payid);
            sqlBuilder.SetValue(tPayInfoEntity.FieldOrdertype, tPayInfoEntity.Ordertype);
            sqlBuilder.SetValue(tPayInfoEntity.FieldPayType, tPayInfoEntity.PayType);
            sqlBuilder.SetValue(tPayInfoEntity.FieldTransaction_id, tPayInfoEntity.Transaction_id);
            sqlBuilder.SetValue(tPayInfoEntity.FieldPayDate, tPayInfoEntity.PayDate);
            sqlBuilder.SetValue(tPayInfoEntity.FieldTotal_fee, tPayInfoEntity.Total_fee);
            sqlBuilder.SetValue(tPayInfoEntity.FieldCash_fee, tPayInfoEntity.Cash_fee);
            sqlBuilder.SetValue(tPayInfoEntity.FieldCoupon_fee, tPayInfoEntity.Coupon_fee);
            sqlBuilder.SetValue(tPayInfoEntity.FieldAuthOrderNo, tPayInfoEntity.AuthOrderNo);
            sqlBuilder.SetValue(tPayInfoEntity.FieldOpenId, tPayInfoEntity.OpenId);
            sqlBuilder.SetValue(tPayInfoEntity.FieldOrderId, tPayInfoEntity.OrderId);
            sqlBuilder.SetValue(tPayInfoEntity.FieldWalletType, tPayInfoEntity.WalletType);
            sqlBuilder.SetValue(tPayInfoEntity.FieldScanCodePay, tPayInfoEntity.ScanCodePay);
            sqlBuilder.SetValue(tPayInfoEntity.FieldSortCode, tPayInfoEntity.SortCode);
            sqlBuilder.SetValue(tPayInfoEntity.FieldDeletionStateCode, tPayInfoEntity.DeletionStateCode);
            sqlBuilder.SetValue(tPayInfoEntity.FieldEnabled, tPayInfoEntity.Enabled);
            sqlBuilder.SetValue(tPayInfoEntity.FieldPayTicketdesc, tPayInfoEntity.PayTicketdesc);
            sqlBuilder.SetValue(tPayInfoEntity.FieldDescription, tPayInfoEntity.Description);
            sqlBuilder.SetValue(tPayInfoEntity.FieldVipPhone, tPayInfoEntity.VipPhone);
            sqlBuilder.SetValue(tPayInfoEntity.FieldTbackticketMainID, tPayInfoEntity.TbackticketMainID);
            sqlBuilder.SetValue(tPayInfoEntity.FieldMobilePayID, tPayInfoEntity.MobilePayID);
            sqlBuilder.SetValue(tPayInfoEntity.FieldMerchantInfoID, tPayInfoEntity.MerchantInfoID);
            sqlBuilder.SetValue(tPayInfoEntity.FieldTerminal, tPayInfoEntity.Terminal);
            sqlBuilder.SetValue(tPayInfoEntity.FieldBackmoney, tPayInfoEntity.Backmoney);
            sqlBuilder.SetValue(tPayInfoEntity.FieldQrcodetype, tPayInfoEntity.Qrcodetype);
            sqlBuilder.SetValue(tPayInfoEntity.FieldMoneyAccount, tPayInfoEntity.MoneyAccount);
            sqlBuilder.SetValue(tPayInfoEntity.FieldAppAuthToken, tPayInfoEntity.AppAuthToken);
            sqlBuilder.SetValue(tPayInfoEntity.FieldMoneyAccountId, tPayInfoEntity.MoneyAccountId);
        }

        /// <summary>
        /// 删除。
        /// </summary>
        /// <param name="id">主键。</param>
        /// <returns>影响的行数。</returns>
        public int Delete(int id)
        {
            // Delegates to the base Delete with an Id filter.
            return this.Delete(new KeyValuePair<string, object>(tPayInfoEntity.FieldId, id));
        }

        /// <summary>
        /// 获取 测试审计日志。
        /// </summary>
        /// <param name="newEntity">tPayInfo实体。</param>
        /// <returns>测试审计日志。</returns>
        public string GetUpdateLog(tPayInfoEntity newEntity)
        {
            // newEntity.Id is nullable. When it has no value, ToString gives an empty string and
            // int.Parse throws FormatException.
            tPayInfoEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();

            // The exact type check skips subclasses of tPayInfoEntity. When the test fails, or the
            // two entities are Equal, the method returns an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property of tPayInfoEntity is passed to BuildUpdateLog, with
                // GetPropertyName supplying the display name for each.
                PropertyInfo[] properties = typeof(tPayInfoEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object curValue = properties[i].GetValue(newEntity, null);
                    updateLog.Append(this.BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, curValue));
                }
            }

            return updateLog.ToString();
        }

        /// <summary>
        /// 获取 测试审计日志。
        /// </summary>
        /// <param name="id">主键.</param>
        /// <param name="parameter">修改的记录.</param>
        /// <returns>测试审计日志。</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This empty entity serves only for the GetPropertyName lookup. The stored value comes
            // from the base GetProperty for the given id and column.
            tPayInfoEntity entity = new tPayInfoEntity();

            // 找到原来的那个值
            object oldValue = this.GetProperty(id, parameter.Key);
            object curValue = parameter.Value;
            // parameter.Key is used both as the column name for GetProperty and as the property
            // name for GetPropertyName, so it must match both.
            return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, curValue);
        }

        /// <summary>
        /// 获取 测试审计日志。
        /// </summary>
        /// <param name="id">主键.</param>
        /// <param name="parameters">修改的记录.</param>
        /// <returns>测试审计日志。</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            StringBuilder updateLog = new StringBuilder();
            // The row is loaded once for the whole list, and an empty list returns an empty
            // string.
            tPayInfoEntity oldEntity = this.GetEntity(id);
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Key must be a public property name of the entity. Otherwise GetProperty returns
                // null and GetValue throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object curValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, curValue));
            }

            return updateLog.ToString();
        }
    }
}
