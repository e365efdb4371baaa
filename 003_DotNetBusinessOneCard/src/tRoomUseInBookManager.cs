/*
 * Keeps room-booking header rows (房台预定) in one table, holding the customer's name, phone and ID
 * number, bill and payment state, money amounts and booked, checked and cancelled counts.
 * Constructors choose the table, key column and identity flag, and the public Add, Update, Delete
 * and lookup methods pass the work to AddEntity, UpdateEntity or the base data helpers. Insert and
 * update both call the private SetEntity to fill a SQLBuilder with the same business columns. Each
 * then adds its own audit columns before running the statement. The GetUpdateLog overloads compare
 * stored values with new ones and return the text that BuildUpdateLog produces for each field.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Data;
using System.ServiceModel;
using System.Reflection;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 房台预定 业务逻辑类tRoomUseInBookManager 的摘要说明。
    /// </summary>
    public class tRoomUseInBookManager : BaseManager, IBaseManager
    {

        /// <summary>
        /// 默认构造方法
        /// </summary>
        public tRoomUseInBookManager()
            : base()
        {
            // Defaults for table, key column and identity flag come from static members of the
            // entity, and every this()-chained constructor inherits them.
            this.CurrentTableName = tRoomUseInBookEntity.TableName;
            this.PrimaryKey = "Id";
            Identity = tRoomUseInBookEntity.keyIsIdentity;
        }

        /// <summary>
        /// 建构函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public tRoomUseInBookManager(string tableName)
        {
            // Sets the same key and identity defaults as the parameterless constructor, but
            // without chaining to it, and uses the caller's table name instead.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            Identity = tRoomUseInBookEntity.keyIsIdentity;
        }

        /// <summary>
        /// 建构函数
        /// </summary>
        /// <param name="dbHelper">数据层连接字符串</param>
        public tRoomUseInBookManager(IDbHelper dbHelper)
            : this()
        {
            // The helper is attached after the defaults from this() are already set.
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// 带用户信息建构函数
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        public tRoomUseInBookManager(BaseUserInfo userInfo)
            : this()
        {
            // With no UserInfo, the CreateUserId, CreateBy, ModifiedUserId and ModifiedBy columns
            // are left out of both inserts and updates.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 建构函数
        /// </summary>
        /// <param name="dbHelper">数据层连接字符串</param>
        /// <param name="userInfo">当前用户</param>
        public tRoomUseInBookManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Chains through the dbHelper overload, so helper and defaults are set before the user
            // is stored.
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// 带用户信息建构函数
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        /// <param name="tableName">表名称</param>
        public tRoomUseInBookManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so this table name replaces the entity's
            // default for every query and for the SortCode sequence.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// 带用户信息建构函数
        /// </summary>
        /// <param name="userInfo">当前用户</param>
        public tRoomUseInBookManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored on the inherited dtOptionInfo member; this class itself never reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

        #region 房台预定
        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="tRoomUseInBookEntity"></param>
        /// <returns></returns>
        public string Add(tRoomUseInBookEntity tRoomUseInBookEntity)
        {
            // Relies on the ReturnId already set on this instance.
            return AddEntity(tRoomUseInBookEntity);
        }

        /// <summary>
        /// 插入实体
        /// </summary>
        /// <param name="tRoomUseInBookEntity"></param>
        /// <param name="identity"></param>
        /// <param name="returnId"></param>
        /// <returns></returns>
        public string Add(tRoomUseInBookEntity tRoomUseInBookEntity, bool identity, bool returnId)
        {
            this.Identity = identity;
            // The ReturnId stored here is passed to the SQLBuilder inside AddEntity.
            this.ReturnId = returnId;
            return AddEntity(tRoomUseInBookEntity);
        }

        /// <summary>
        /// 根据实体 更新
        /// </summary>
        /// <param name="tRoomUseInBookEntity">房台预定 实体</param>
        /// <returns>影响行数</returns>
        public int Update(tRoomUseInBookEntity tRoomUseInBookEntity)
        {
            return UpdateEntity(tRoomUseInBookEntity);
        }

        /// <summary>
        /// 根据ID查询对象
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>房台预定 实体</returns>
        public tRoomUseInBookEntity GetEntity(string id)
        {
            // Queries by the Id column and builds the entity from the returned DataTable.
            tRoomUseInBookEntity tRoomUseInBookEntity = new tRoomUseInBookEntity(GetDataTable(new KeyValuePair<string, object>(tRoomUseInBookEntity.FieldId, id), 0, null));
            return tRoomUseInBookEntity;
        }

        /// <summary>
        /// 根据代码查询对象
        /// </summary>
        /// <param name="code">代码</param>
        /// <returns>房台预定 实体</returns>
        public tRoomUseInBookEntity GetEntityByCode(string code)
        {
            // Identical to GetEntity except that the filter column is Code; uniqueness of Code is
            // not enforced here.
            tRoomUseInBookEntity tRoomUseInBookEntity = new tRoomUseInBookEntity(GetDataTable(new KeyValuePair<string, object>(tRoomUseInBookEntity.FieldCode, code), 0, null));
            return tRoomUseInBookEntity;
        }



        /// <summary>
        /// 插入房台预定实体
        /// </summary>
        /// <param name="tRoomUseInBookEntity">房台预定 实体</param>
        public string AddEntity(tRoomUseInBookEntity tRoomUseInBookEntity)
        {
            // Ends up as the returned key: either the Id the caller supplied or a generated GUID.
            string result = string.Empty;
            Identity = false;
            // 如果排序字段为空，将自动获取一个当前列最大值加1的值
            if (tRoomUseInBookEntity.SortCode == null || tRoomUseInBookEntity.SortCode == 0)
            {
                // A null or zero SortCode is replaced from the sequence kept under
                // CurrentTableName; any other value is left untouched.
                tRoomUseInBookEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // Any non-null Id is taken over as the result, including an empty string, which the
            // GUID step below then replaces.
            if (tRoomUseInBookEntity.Id != null)
            {
                result = tRoomUseInBookEntity.Id.ToString();
            }

            // The builder gets the Identity value cleared just above together with this instance's
            // ReturnId.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tRoomUseInBookEntity.FieldId);
            // SQL SERVER
            if (!Identity)
            {
                if (string.IsNullOrEmpty(tRoomUseInBookEntity.Id))
                {
                    // The generated GUID goes both into result and onto the caller's entity, so
                    // the object passed in carries its new key afterwards.
                    result = BaseBusinessLogic.NewGuid();
                    tRoomUseInBookEntity.Id = result;
                }
                // Writing the key explicitly means the insert does not depend on the database to
                // create it.
                sqlBuilder.SetValue(tRoomUseInBookEntity.FieldId, tRoomUseInBookEntity.Id);
            }
            else
            {

                //从序列取ID //最好这样写，如果返回ID，则取序列ID ORACLE
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    // ORACLE
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tRoomUseInBookEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    // DB2
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tRoomUseInBookEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (string.IsNullOrEmpty(tRoomUseInBookEntity.Id))
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = baseSequenceManager.GetSequence(CurrentTableName);

                            }
                            tRoomUseInBookEntity.Id = result;
                        }
                        sqlBuilder.SetValue(tRoomUseInBookEntity.FieldId, tRoomUseInBookEntity.Id);
                    }
                }
            }
            // Business columns are appended next, then the audit columns.
            SetEntity(sqlBuilder, tRoomUseInBookEntity);
            if (UserInfo != null)
            {
                // Creator columns need UserInfo; the CreateOn timestamp below is written
                // regardless.
                sqlBuilder.SetValue(tRoomUseInBookEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInBookEntity.FieldCreateBy, UserInfo.RealName);
            }
            // 创建日期
            sqlBuilder.SetDBNow(tRoomUseInBookEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                // A freshly inserted row records the same user as creator and modifier.
                sqlBuilder.SetValue(tRoomUseInBookEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInBookEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // 修改日期
            sqlBuilder.SetDBNow(tRoomUseInBookEntity.FieldModifiedOn);
            //MSSQL自增类型主键直接取返回的自增主键值
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // The statement is executed here and its return value is discarded on this path.
                sqlBuilder.EndInsert();
            }
            // Example: passing an entity whose Id is empty and SortCode is null inserts it with a
            // sequence SortCode and a fresh GUID key, and returns that GUID.
            return result;
        }
        /// <summary>
        /// 根据实体 更新
        /// </summary>
        /// <param name="tRoomUseInBookEntity">房台预定 实体</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tRoomUseInBookEntity tRoomUseInBookEntity)
        {
            // No identity or return flags are needed here, because the key only appears in the
            // WHERE clause.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // All columns listed in SetEntity are assigned, changed or not, so callers should
            // start from a fully loaded entity rather than one with only the edited fields.
            SetEntity(sqlBuilder, tRoomUseInBookEntity);

            if (UserInfo != null)
            {
                // Update leaves the create columns alone and refreshes only the modifier fields
                // and ModifiedOn alongside the business columns.
                sqlBuilder.SetValue(tRoomUseInBookEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tRoomUseInBookEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // 修改日期
            sqlBuilder.SetDBNow(tRoomUseInBookEntity.FieldModifiedOn);
            // Matching is by Id alone, so the entity's Id must equal the stored key.
            sqlBuilder.SetWhere(tRoomUseInBookEntity.FieldId, tRoomUseInBookEntity.Id);

            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 插入、更新公用
        /// </summary>
        /// <param name="tRoomUseInBookEntity"></param>
        private void SetEntity(SQLBuilder sqlBuilder, tRoomUseInBookEntity tRoomUseInBookEntity)
        {
            // The key and audit columns are not set here; a new business column must be added here
            // for insert and update to write it.
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldCode, tRoomUseInBookEntity.Code);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldName, tRoomUseInBookEntity.Name);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldOperateID, tRoomUseInBookEntity.OperateID);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldUserNM, tRoomUseInBookEntity.UserNM);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldUserPhone, tRoomUseInBookEntity.UserPhone);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldIDNumber, tRoomUseInBookEntity.IDNumber);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldMerchantID, tRoomUseInBookEntity.MerchantID);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldLoginDate, tRoomUseInBookEntity.LoginDate);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldState, tRoomUseInBookEntity.State);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldBillType, tRoomUseInBookEntity.BillType);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldPayState, tRoomUseInBookEntity.PayState);
            // The five money amounts (book, pay, owe, back, check) and the book, check and cancel
            // counts below are stored exactly as held on the entity; nothing here derives one from
            // another or checks that they agree.
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldBookMoney, tRoomUseInBookEntity.BookMoney);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldPayMoney, tRoomUseInBookEntity.PayMoney);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldOweMoney, tRoomUseInBookEntity.OweMoney);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldBackMoney, tRoomUseInBookEntity.BackMoney);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldCheckMoney, tRoomUseInBookEntity.CheckMoney);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldOrderno, tRoomUseInBookEntity.Orderno);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldSocialno, tRoomUseInBookEntity.Socialno);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldSocialname, tRoomUseInBookEntity.Socialname);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldSaleno, tRoomUseInBookEntity.Saleno);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldBookCount, tRoomUseInBookEntity.BookCount);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldCheckCount, tRoomUseInBookEntity.CheckCount);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldCanCelCount, tRoomUseInBookEntity.CanCelCount);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldDes, tRoomUseInBookEntity.Des);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldEnabled, tRoomUseInBookEntity.Enabled);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldDeletionStateCode, tRoomUseInBookEntity.DeletionStateCode);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldSortCode, tRoomUseInBookEntity.SortCode);
            sqlBuilder.SetValue(tRoomUseInBookEntity.FieldDescription, tRoomUseInBookEntity.Description);
        }

        /// <summary>
        /// 根据主键删除
        /// </summary>
        /// <param name="id">主键ID</param>
        public int Delete(string id)
        {
            // The id becomes the single key/value condition passed to the base Delete overload.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(tRoomUseInBookEntity.FieldId, id) });
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <returns></returns>
        public string GetUpdateLog(tRoomUseInBookEntity newEntity)
        {
            // The stored row is fetched by newEntity.Id, which must not be null because ToString
            // is called on it.
            tRoomUseInBookEntity oldEntity = GetEntity(newEntity.Id.ToString());

            StringBuilder bufferLog = new StringBuilder();
            // Fields are logged only when Equals says the stored and new entities differ;
            // otherwise an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property of the entity type is visited by reflection, whether or
                // not its value changed.
                PropertyInfo[] properties = typeof(tRoomUseInBookEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    // Each property passes its raw name, its display name from GetPropertyName and
                    // both values to BuildUpdateLog, and the outputs are concatenated.
                    bufferLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return bufferLog.ToString();
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // Created only to look up the display name of parameter.Key; its own values are never
            // read.
            tRoomUseInBookEntity tRoomUseInBookEntity = new tRoomUseInBookEntity();
            // Reads just the one stored field named by parameter.Key instead of loading the whole
            // row.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tRoomUseInBookEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 日志
        /// </summary>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // A single load of the row serves all the parameters in the loop.
            tRoomUseInBookEntity tRoomUseInBookEntity = GetEntity(id);
            StringBuilder bufferLog = new StringBuilder();
            foreach (var parameter in parameters)
            {
                // Each parameter.Key must match a public property name of the entity exactly,
                // since reflection's GetProperty returns null for an unknown name and the GetValue
                // call then throws NullReferenceException.
                object oldValue = tRoomUseInBookEntity.GetType().GetProperty(parameter.Key).GetValue(tRoomUseInBookEntity, null);
                object newValue = parameter.Value;
                bufferLog.Append(BuildUpdateLog(parameter.Key, tRoomUseInBookEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // The log text keeps the order of the parameters list.
            return bufferLog.ToString();
        }
        #endregion
    }
}
