/*
 * Reads and writes rows of the ticketmoneyListCur table, or of another table named at
 * construction, through the inherited BaseManager. Constructors set the table name, the primary
 * key column "Id" and the identity flag, and optionally a database helper, user and option table.
 * Add and Update pass to AddEntity and UpdateEntity, which build an INSERT or UPDATE with
 * SQLBuilder, share SetEntity for the business columns, and stamp creator and modifier columns
 * from UserInfo. Reads go through GetDataTable filtered by Id or Code. The GetUpdateLog overloads
 * compare stored values with new ones and join the text returned by BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;
using System.Reflection;
using System.Text;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ticketmoneyListCur
    /// </summary>
    public class ticketmoneyListCurManager : BaseManager, IBaseManager
    {
        #region public ticketmoneyListCurManager() 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketmoneyListCurManager()
        {
            // The default table comes from the entity's TableName, and Identity comes from the
            // entity's keyIsIdentity flag; every constructor that chains through this() starts
            // from these values.
            this.CurrentTableName = ticketmoneyListCurEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = ticketmoneyListCurEntity.keyIsIdentity;
        }
        #endregion

        #region public ticketmoneyListCurManager(string tableName) 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketmoneyListCurManager(string tableName)
        {
            // Only the table name differs from the parameterless constructor, so the same entity
            // column names are used against the given table.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = ticketmoneyListCurEntity.keyIsIdentity;
        }
        #endregion

        #region public ticketmoneyListCurManager(IDbHelper dbHelper) 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库处理</param>
        public ticketmoneyListCurManager(IDbHelper dbHelper)
            : this()
        {
            // Runs after this() has set the table, key and identity, so only the database helper
            // is added here.
            this.DbHelper = dbHelper;
        }
        #endregion

        #region public ticketmoneyListCurManager(BaseUserInfo userInfo) 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="userInfo">用户</param>
        public ticketmoneyListCurManager(BaseUserInfo userInfo)
            : this()
        {
            // AddEntity and UpdateEntity stamp user id and name columns only while this is
            // non-null.
            this.UserInfo = userInfo;
        }
        #endregion

        #region public ticketmoneyListCurManager(IDbHelper dbHelper, BaseUserInfo userInfo) 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库处理</param>
        /// <param name="userInfo">用户</param>
        public ticketmoneyListCurManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Chains through the helper constructor, so table, key, identity and DbHelper are
            // already set before the user is stored.
            this.UserInfo = userInfo;
        }
        #endregion

        #region public ticketmoneyListCurManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库处理</param>
        /// <param name="userInfo">用户</param>
        /// <param name="tableName">表名</param>
        public ticketmoneyListCurManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Replaces the entity's default table name that the constructor chain set first.
            this.CurrentTableName = tableName;
        }
        #endregion

        #region public ticketmoneyListCurManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dbHelper">数据库处理</param>
        /// <param name="userInfo">用户</param>
        /// <param name="dtOptionInfo">选项</param>
        public ticketmoneyListCurManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Keeps the option table in the inherited dtOptionInfo field, next to the helper and
            // user set by the chained constructors.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region public string Add(ticketmoneyListCurEntity ticketmoneyListCurEntity) 加
        /// <summary>
        /// 加
        /// </summary>
        /// <param name="ticketmoneyListCurEntity">加数据</param>
        /// <returns>加主键</returns>
        public string Add(ticketmoneyListCurEntity ticketmoneyListCurEntity)
        {
            // Uses whatever Identity and ReturnId the manager currently holds, including values
            // left by an earlier call to the three-argument Add.
            return this.AddEntity(ticketmoneyListCurEntity);
        }
        #endregion

        #region public string Add(ticketmoneyListCurEntity ticketmoneyListCurEntity, bool identity, bool returnId) 加
        /// <summary>
        /// 加
        /// </summary>
        /// <param name="ticketmoneyListCurEntity">加数据</param>
        /// <param name="identity">主键标识是否自动增加</param>
        /// <param name="returnId">标识是否返回行列自动增加的主键</param>
        /// <returns>加主键</returns>
        public string Add(ticketmoneyListCurEntity ticketmoneyListCurEntity, bool identity, bool returnId)
        {
            // These flags stay on the instance after the call, so later Add calls on the same
            // manager insert with the same key mode.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(ticketmoneyListCurEntity);
        }
        #endregion

        #region public int Update(ticketmoneyListCurEntity ticketmoneyListCurEntity) 改
        /// <summary>
        /// 改
        /// </summary>
        /// <param name="ticketmoneyListCurEntity">改数据</param>
        /// <returns>影响行数</returns>
        public int Update(ticketmoneyListCurEntity ticketmoneyListCurEntity)
        {
            // The result is the affected-row count reported by EndUpdate inside UpdateEntity.
            return this.UpdateEntity(ticketmoneyListCurEntity);
        }
        #endregion

        #region public ticketmoneyListCurEntity GetEntity(string id) 查
        /// <summary>
        /// 查找单个实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public ticketmoneyListCurEntity GetEntity(string id)
        {
            // int.Parse throws on null, on non-numeric text and on values outside the int range.
            // For example, "42" loads the row whose Id is 42.
            return this.GetEntity(int.Parse(id));
        }
        #endregion

        #region public ticketmoneyListCurEntity GetEntity(int id) 取单个实体
        /// <summary>
        /// 取单个实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns>实体</returns>
        public ticketmoneyListCurEntity GetEntity(int id)
        {
            // Builds the entity from the DataTable returned for rows whose Id column equals id;
            // what an empty table yields depends on the entity's DataTable constructor.
            ticketmoneyListCurEntity enitity = new ticketmoneyListCurEntity(this.GetDataTable(new KeyValuePair<string, object>(ticketmoneyListCurEntity.FieldId, id), 0, null));
            return enitity;
        }
        #endregion

        #region public ticketmoneyListCurEntity GetEntityByCode(string code) 取单个实体
        /// <summary>
        /// 取单个实体
        /// </summary>
        /// <param name="code">唯一编号</param>
        /// <returns>实体</returns>
        public ticketmoneyListCurEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but filtered on the Code column with the given
            // string.
            ticketmoneyListCurEntity enitity = new ticketmoneyListCurEntity(this.GetDataTable(new KeyValuePair<string, object>(ticketmoneyListCurEntity.FieldCode, code), 0, null));
            return enitity;
        }
        #endregion

        #region public string AddEntity(ticketmoneyListCurEntity ticketmoneyListCurEntity) 加
        /// <summary>
        /// 加
        /// </summary>
        /// <param name="ticketmoneyListCurEntity">加数据</param>
        /// <returns>加主键</returns>
        public string AddEntity(ticketmoneyListCurEntity ticketmoneyListCurEntity)
        {
            // Stays empty unless a sequence value is fetched or the Access/MySql branch below
            // reads the inserted key, so in the other paths the method returns an empty string.
            string id = string.Empty;

            // A null or zero SortCode is replaced by the next value from BaseClass.GetSequence for
            // this table before the columns are written, so SetEntity sees the new value.
            if (ticketmoneyListCurEntity.SortCode == null || ticketmoneyListCurEntity.SortCode == 0)
            {
                ticketmoneyListCurEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // The builder receives the identity and return-key flags as well as the helper.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            // The key column is given to BeginInsert along with the table name.
            sqlBuilder.BeginInsert(this.CurrentTableName, ticketmoneyListCurEntity.FieldId);

            /// 数据类型是否自动增加
            if (!this.Identity)
            {
                // Without identity the caller's Id is written as is, so the caller is responsible
                // for a unique key.
                sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldId, ticketmoneyListCurEntity.Id);
            }
            else
            {
                /// 如果没有返回值是自动增加的话
                
                if (!this.ReturnId && 
                    (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // 采用SEQ程序自动增加
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // On Oracle, with identity and no key requested back, the key comes from a
                        // sequence named after the table. For table "ticketmoneyListCur" the
                        // formula is "SEQ_TICKETMONEYLISTCUR.NEXTVAL ". The key is not returned on
                        // this path.
                        sqlBuilder.SetFormula(ticketmoneyListCurEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        // On SQL Server the same sequence name is used through "NEXT VALUE FOR
                        // SEQ_TICKETMONEYLISTCUR", and again no key is returned.
                        sqlBuilder.SetFormula(ticketmoneyListCurEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // 自动增加数据类型返回功能
                    if (this.Identity && ((this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)))
                    {
                        // This branch is reached when ReturnId is set or the database is neither
                        // Oracle nor SQL Server. The outer check limits it to Oracle and SQL
                        // Server, so for other databases no key value is set here.
                        if (ticketmoneyListCurEntity.Id == null)
                        {
                            // id was set to empty at the start of the method and is not assigned
                            // before this point, so a sequence value is fetched whenever Id is
                            // null.
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                // BaseSequenceManager returns the next key for this table as a
                                // string, and that string becomes the method's return value.
                                id = sequenceManager.GetSequence(this.CurrentTableName);
                            }
                            // Writing the parsed key back onto the entity lets the caller read the
                            // new Id from the object as well as from the returned string.
                            ticketmoneyListCurEntity.Id = int.Parse(id);

                            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldId, ticketmoneyListCurEntity.Id);
                        }
                        else
                        {
                            // A caller-supplied Id is kept, and id stays empty, so the method
                            // returns an empty string on this path.
                            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldId, ticketmoneyListCurEntity.Id);
                        }
                        
                    }
                }
            }

            // Business columns are added after the key, so the key handling above does not depend
            // on them.
            this.SetEntity(sqlBuilder, ticketmoneyListCurEntity);

            if (UserInfo != null)
            {
                // On insert the creator and modifier columns get the same user, and only when
                // UserInfo is set.
                sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldCreateBy, this.UserInfo.RealName);                
            }
            // The creation time is set through SetDBNow whether or not a user is known.
            sqlBuilder.SetDBNow(ticketmoneyListCurEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                // The modifier fields repeat the creator fields, so a new row starts with matching
                // creator and modifier values.
                sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldModifiedBy, this.UserInfo.RealName);                
            }
            sqlBuilder.SetDBNow(ticketmoneyListCurEntity.FieldModifiedOn);

            // 返回相关的主键
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Access || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                // For Access and MySql with identity, the value returned by EndInsert is converted
                // to a string and returned as the new key.
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                // In every other case the result of EndInsert is discarded, and id keeps any
                // sequence value fetched above.
                sqlBuilder.EndInsert();
            }

            // For example, an Oracle insert with ReturnId set and Id null returns the sequence
            // string, while an Oracle insert without ReturnId returns an empty string.
            return id;
        }
        #endregion

        #region public int UpdateEntity(ticketmoneyListCurEntity ticketmoneyListCurEntity) 改
        /// <summary>
        /// 改
        /// </summary>
        /// <param name="ticketmoneyListCurEntity">改数据</param>
        /// <returns>影响行数</returns>
        public int UpdateEntity(ticketmoneyListCurEntity ticketmoneyListCurEntity)
        {
            // Unlike the insert, the builder is created without identity or return-key flags,
            // because the key is only used in the WHERE clause.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // Update writes the same column list as insert, so a caller changing one field should
            // start from a fully loaded entity such as one from GetEntity.
            this.SetEntity(sqlBuilder, ticketmoneyListCurEntity);
            if (UserInfo != null)
            {
                // Only the modifier columns are stamped here; the creator columns set at insert
                // are not in this statement.
                sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldModifiedBy, this.UserInfo.RealName);                
            }
            sqlBuilder.SetDBNow(ticketmoneyListCurEntity.FieldModifiedOn);
            // The row is matched by Id alone, so the entity must carry the key of the stored row.
            sqlBuilder.SetWhere(ticketmoneyListCurEntity.FieldId, ticketmoneyListCurEntity.Id);
            // The count reported by EndUpdate is returned as the number of affected rows.
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, ticketmoneyListCurEntity ticketmoneyListCurEntity) 加改共同调用
        /// <summary>
        /// 加改共同调用
        /// </summary>
        /// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="ticketmoneyListCurEntity">数据</param>
        private void SetEntity(SQLBuilder sqlBuilder, ticketmoneyListCurEntity ticketmoneyListCurEntity)
        {
            // Shared by AddEntity and UpdateEntity. It writes every business column but not Id or
            // the creator and modifier user and time columns, which the callers set.
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldCode, ticketmoneyListCurEntity.Code);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldName, ticketmoneyListCurEntity.Name);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldParentId, ticketmoneyListCurEntity.ParentId);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldCardno, ticketmoneyListCurEntity.Cardno);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldLogiccardno, ticketmoneyListCurEntity.Logiccardno);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldPeople_id, ticketmoneyListCurEntity.People_id);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldOrderno, ticketmoneyListCurEntity.Orderno);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldEcuno, ticketmoneyListCurEntity.Ecuno);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldTerminalNum, ticketmoneyListCurEntity.TerminalNum);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldMcno, ticketmoneyListCurEntity.Mcno);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldPassdt, ticketmoneyListCurEntity.Passdt);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldTerminalSerialno, ticketmoneyListCurEntity.TerminalSerialno);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldCardSerialno, ticketmoneyListCurEntity.CardSerialno);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldRectype, ticketmoneyListCurEntity.Rectype);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldAllowtimes, ticketmoneyListCurEntity.Allowtimes);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldStatus, ticketmoneyListCurEntity.Status);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldBackMoney, ticketmoneyListCurEntity.BackMoney);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldKind_no, ticketmoneyListCurEntity.Kind_no);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldPosItem, ticketmoneyListCurEntity.PosItem);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldPosItemType, ticketmoneyListCurEntity.PosItemType);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldBeforeMoney, ticketmoneyListCurEntity.BeforeMoney);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldRec_money, ticketmoneyListCurEntity.Rec_money);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldLastMoney, ticketmoneyListCurEntity.LastMoney);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldPosttimes, ticketmoneyListCurEntity.Posttimes);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldBackTimes, ticketmoneyListCurEntity.BackTimes);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldCheckIP, ticketmoneyListCurEntity.CheckIP);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldIsWrite, ticketmoneyListCurEntity.IsWrite);
            // On insert SortCode has already been filled by AddEntity when it arrived as null or
            // zero.
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldSortCode, ticketmoneyListCurEntity.SortCode);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldDeletionStateCode, ticketmoneyListCurEntity.DeletionStateCode);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldEnabled, ticketmoneyListCurEntity.Enabled);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldDescription, ticketmoneyListCurEntity.Description);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldOperateOrder, ticketmoneyListCurEntity.OperateOrder);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldWillmoney, ticketmoneyListCurEntity.Willmoney);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldRebate, ticketmoneyListCurEntity.Rebate);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldOperateID, ticketmoneyListCurEntity.OperateID);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldUpLoaded, ticketmoneyListCurEntity.UpLoaded);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldMerchantInfoID, ticketmoneyListCurEntity.MerchantInfoID);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldIdnolist, ticketmoneyListCurEntity.Idnolist);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldIdnamelist, ticketmoneyListCurEntity.Idnamelist);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldInOut, ticketmoneyListCurEntity.InOut);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldISend, ticketmoneyListCurEntity.ISend);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldPaymoney, ticketmoneyListCurEntity.Paymoney);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldGivemoney, ticketmoneyListCurEntity.Givemoney);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldRefundPaymoney, ticketmoneyListCurEntity.RefundPaymoney);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldRefundGivemoney, ticketmoneyListCurEntity.RefundGivemoney);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldLastPayMoney, ticketmoneyListCurEntity.LastPayMoney);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldLastGiveMoney, ticketmoneyListCurEntity.LastGiveMoney);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldPayType, ticketmoneyListCurEntity.PayType);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldAllGiveMoney, ticketmoneyListCurEntity.AllGivemoney);
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldAllPayMoney, ticketmoneyListCurEntity.AllPaymoney);
            // This is the end of the column list; a new table column must be added here to be
            // saved by both insert and update.
            sqlBuilder.SetValue(ticketmoneyListCurEntity.FieldTActivitySessionId, ticketmoneyListCurEntity.TActivitySessionId);
        }
        #endregion

        #region public int Delete(int id) 删
        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id">唯一键</param>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Deletes through the inherited key-value Delete, filtered on the Id column, and
            // returns its affected-row count.
            return this.Delete(new KeyValuePair<string, object>(ticketmoneyListCurEntity.FieldId, id));
        }
        #endregion

        #region public string GetUpdateLog(ticketmoneyListCurEntity newEntity) 取字段修改记录
        /// <summary>
        /// 取字段修改记录
        /// </summary>
        /// <param name="newEntity">用新的实体部分字段</param>
        /// <returns>修改记录日志</returns>
        public string GetUpdateLog(ticketmoneyListCurEntity newEntity)
        {
            // The Id is turned into a string and parsed again by GetEntity(string); a null Id
            // gives an empty string, which int.Parse rejects.
            ticketmoneyListCurEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();

            // 同类实体类判断是否一致.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // Differences are only collected when the entity's Equals reports the two objects
                // as different.
                if (!oldEntity.Equals(newEntity))
                {
                    // Every public property of the entity type is passed to BuildUpdateLog with
                    // its display name from GetPropertyName, and the log is built from whatever
                    // text each call returns.
                    PropertyInfo[] oldPropertyInfo = typeof(ticketmoneyListCurEntity).GetProperties();
                    for (int i = 0; i < oldPropertyInfo.Length; i++)
                    {
                        object oldValue = oldPropertyInfo[i].GetValue(oldEntity, null);
                        object newValue = oldPropertyInfo[i].GetValue(newEntity, null);
                        updateLog.Append(this.BuildUpdateLog(oldPropertyInfo[i].Name, newEntity.GetPropertyName(oldPropertyInfo[i].Name), oldValue, newValue));
                    }
                }
            }

            // Empty when the types differ or Equals reports the entities as equal.
            return updateLog.ToString();
        }
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter) 取字段修改记录
        /// <summary>
        /// 取字段修改记录
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <param name="parameter">要修改的字段</param>
        /// <returns>修改记录日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This new entity is only used to look up the display name for the key.
            ticketmoneyListCurEntity ticketmoneyListCurEntity = new ticketmoneyListCurEntity();
            // The old value is read straight from the stored row through the inherited
            // GetProperty, without loading a full entity.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            // The key serves both as the column name read above and as the name for
            // GetPropertyName, so it must match both.
            return this.BuildUpdateLog(parameter.Key, ticketmoneyListCurEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) 取字段修改记录
        /// <summary>
        /// 取字段修改记录
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <param name="parameters">要修改的字段</param>
        /// <returns>修改记录日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // id goes through GetEntity(string), so it must be numeric text.
            ticketmoneyListCurEntity oldEntity = this.GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be a public property name of the entity; otherwise GetProperty
                // returns null and the GetValue call throws NullReferenceException.
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(this.BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // Entries follow the order of parameters, and an empty list yields an empty string.
            return updateLog.ToString();
        }
        #endregion
    }
}
