/*
 * Reads, inserts, updates and deletes rows of the table named by tCardResCountHisEntity.TableName,
 * or by a caller-supplied name, mapping a tCardResCountHisEntity to column values through an
 * SQLBuilder. The constructors set the table name, the key column "Id" and whether that key is
 * identity-generated, and these settings, together with DbHelper and UserInfo, are read by every
 * later call. Add and Update both send the data columns through SetEntity, while AddEntity alone
 * decides how the key is supplied for each database type and what string comes back. Reads turn a
 * filtered DataTable into an entity, and the GetUpdateLog overloads compare stored values with new
 * ones to build a change-log string.
 */
using System;
using System.Data;
using System.Text;
using System.Collections.Generic;
using System.Reflection;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCardResCountHis业务逻辑类tCardResCountHisManager 的摘要说明。
    /// </summary>
    public class tCardResCountHisManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// 业务逻辑类tCardResCountHisManager 的构造函数
        /// </summary>
        public tCardResCountHisManager()
        {
            // Defaults come from the entity class: its table name, and keyIsIdentity, which later
            // decides in AddEntity whether the caller's Id is written or the key comes from the
            // database or a sequence.
            CurrentTableName = tCardResCountHisEntity.TableName;
            PrimaryKey = "Id";
            Identity = tCardResCountHisEntity.keyIsIdentity;
        }

        /// <summary>
        /// 指定表名的构造函数
        /// </summary>
        /// <param name="tableName">表名</param>
        public tCardResCountHisManager(string tableName)
        {
            // Only the table changes; the key column, the identity flag and every Field name still
            // come from tCardResCountHisEntity, so the other table must have those same columns
            // for the generated SQL to fit. DbHelper and UserInfo stay unset here.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = tCardResCountHisEntity.keyIsIdentity;
        }

        /// <summary>
        /// 自动创建业务逻辑类并指定数据库访问组件的构造函数。
        /// </summary>
        public tCardResCountHisManager(IDbHelper dbHelper)
            : this()
        {
            // this() runs first, so the table name, key column and identity flag are already set
            // before the database helper is attached.
            DbHelper = dbHelper;
        }

		/// <summary>
        /// 自动创建业务逻辑类并指定操作用户信息的构造函数。
        /// </summary>
        public tCardResCountHisManager(BaseUserInfo userInfo)
            : this()
        {
            // UserInfo supplies the user id and real name that AddEntity and UpdateEntity write
            // into the creator and modifier columns; without it those columns are skipped.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 自动创建业务逻辑类并指定数据库访问组件与操作用户信息的构造函数。
        /// </summary>
        public tCardResCountHisManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Chains through the IDbHelper constructor, which itself chains to this(), so
            // defaults, helper and user are set in that order.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 自动创建业务逻辑类并指定数据库访问组件、操作用户信息及表名的构造函数。
        /// </summary>
        public tCardResCountHisManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors have set the default table name, so this
            // assignment replaces it.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 自动创建业务逻辑类并指定数据库访问组件、操作用户信息及系统功能操作信息的构造函数。
        /// </summary>
        public tCardResCountHisManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 添加 Add
        /// <summary>
        /// 添加记录
        /// </summary>
        /// <returns>主键</returns>
        public string Add(tCardResCountHisEntity tCardResCountHisEntity)
        {
            return AddEntity(tCardResCountHisEntity);
        }

        /// <summary>
        /// 添加记录
        /// </summary>
        /// <param name="identity">主键自动递增</param>
        /// <param name="returnId">自动返回主键</param>
        /// <returns>主键</returns>
        public string Add(tCardResCountHisEntity tCardResCountHisEntity, bool identity, bool returnId)
        {
            // These assignments change the manager's own settings rather than just this call's, so
            // later Add calls on the same instance keep using them.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tCardResCountHisEntity);
        }

        /// <summary>
        /// 修改记录
        /// </summary>
        /// <returns>影响行数</returns>
        public int Update(tCardResCountHisEntity tCardResCountHisEntity)
        {
            return UpdateEntity(tCardResCountHisEntity);
        }

        /// <summary>
        /// 获得一行数据的实体
        /// </summary>
        /// <returns></returns>
        public tCardResCountHisEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text, so id must be the decimal text of the
            // integer key, such as "15".
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获得一行数据的实体
        /// </summary>
        /// <param name="id">主键</param>
        /// <returns></returns>
        public tCardResCountHisEntity GetEntity(int id)
        {
            // Filters on the Id column equal to id and passes the resulting DataTable to the
            // entity constructor, which builds the entity from it.
            tCardResCountHisEntity tCardResCountHisEntity = new tCardResCountHisEntity(GetDataTable(new KeyValuePair<string, object>(tCardResCountHisEntity.FieldId, id)));
            return tCardResCountHisEntity;
        }

        /// <summary>
        /// 根据编码获得一行数据的实体
        /// </summary>
        /// <param name="code">唯一键</param>
        /// <returns></returns>
        public tCardResCountHisEntity GetEntityByCode(string code)
        {
            // Works like GetEntity(int), but the filter is the Code column equal to code.
            tCardResCountHisEntity tCardResCountHisEntity = new tCardResCountHisEntity(GetDataTable(new KeyValuePair<string, object>(tCardResCountHisEntity.FieldCode, code)));
            return tCardResCountHisEntity;
        }

        /// <summary>
        /// 执行添加记录操作
        /// </summary>
        /// <returns>主键</returns>
        public string AddEntity(tCardResCountHisEntity tCardResCountHisEntity)
        {
            // Stays empty unless the Oracle/DB2 sequence branch or the SqlServer/Access identity
            // insert fills it, so several paths return an empty string.
            string returnValue = string.Empty;
            // Runs before the builder is set up so that SetEntity writes the new SortCode; the
            // value is stored in the caller's entity, so the caller sees it too.
            if (tCardResCountHisEntity.SortCode == null || tCardResCountHisEntity.SortCode == 0)
            {
                tCardResCountHisEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
			// Both flags go to the builder here and are read again below to choose how the key is
			// supplied and what is returned.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tCardResCountHisEntity.FieldId);
            // With a non-identity key the entity's own Id is inserted as given, and no branch
            // fills returnValue, so the method returns an empty string.
            if (Identity == false)
            {
                sqlBuilder.SetValue(tCardResCountHisEntity.FieldId, tCardResCountHisEntity.Id);
            }
            else
            {
                // 主键返回类型，返回文本，可以保持系统兼容性，
                if (!ReturnId)
                {
                    // With ReturnId false, Oracle and DB2 take the key from a sequence expression
                    // inside the INSERT; for a table named abc this gives SEQ_ABC.NEXTVAL on
                    // Oracle and NEXT VALUE FOR SEQ_ABC on DB2. Other database types get no Id
                    // value in this branch.
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tCardResCountHisEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(tCardResCountHisEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // With ReturnId true, Oracle and DB2 obtain the key before inserting so it can
                    // be written explicitly and returned.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // An Id the caller already set is kept and written, and returnValue stays
                        // empty, so that key is not returned. Only a null Id draws a value from
                        // BaseSequenceManager, which is parsed into the entity, so sequence text
                        // that is not an integer makes int.Parse throw.
                        if (tCardResCountHisEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                returnValue = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            tCardResCountHisEntity.Id = int.Parse(returnValue);
                        }
                        sqlBuilder.SetValue(tCardResCountHisEntity.FieldId, tCardResCountHisEntity.Id);
                    }

                }
            }
            // Data columns are added after the key handling; SetEntity leaves Id out so it cannot
            // override the key chosen above.
            SetEntity(sqlBuilder, tCardResCountHisEntity);
            // Creator id and name are written only when a user is known, while the creation time
            // is set with SetDBNow either way.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tCardResCountHisEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tCardResCountHisEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tCardResCountHisEntity.FieldCreateOn);
            // An insert also fills the modifier columns, so a new row starts with the same user id
            // and name as creator and modifier.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tCardResCountHisEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tCardResCountHisEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tCardResCountHisEntity.FieldModifiedOn);
            // Only SqlServer and Access with an identity key return what EndInsert yields,
            // converted to text; on every other path that result is discarded and returnValue
            // holds whatever the sequence branch left, possibly empty.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                returnValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return returnValue;
        }
        #endregion

        #region 执行修改记录操作UpdateEntity(tCardResCountHisEntity tCardResCountHisEntity)
        /// <summary>
        /// 执行修改记录操作
        /// </summary>
        /// <returns>影响行数</returns>
        public int UpdateEntity(tCardResCountHisEntity tCardResCountHisEntity)
        {
			// Unlike AddEntity, the builder gets no identity flags and SortCode is not refilled,
			// so a null or zero SortCode is written as it stands.
			SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Writes the same column set as an insert, so every column SetEntity maps is
            // overwritten from the entity's current values.
            SetEntity(sqlBuilder, tCardResCountHisEntity);
            // Creator columns are left alone on update; only the modifier id, name and time
            // change.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tCardResCountHisEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tCardResCountHisEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tCardResCountHisEntity.FieldModifiedOn);
            // The row is matched on the entity's Id, so the entity must carry the key of the row
            // to change; the count returned reflects how many rows that matched.
            sqlBuilder.SetWhere(tCardResCountHisEntity.FieldId, tCardResCountHisEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, tCardResCountHisEntity tCardResCountHisEntity)
        /// <summary>
        /// SQL语句生成帮助方法，主键赋值及和修改记录操作一样，最后特殊字段的赋值请在函数中进行处理，严禁把主键的赋值写在此处
        /// </summary>
        /// <param name="sqlBuilder">ＳＱＬ生成器</param>
        /// <param name="tCardResCountHisEntity">数据实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, tCardResCountHisEntity tCardResCountHisEntity)
        {
			// Keeping the mapping in one place makes inserts and updates write the same column
			// list, so a new column added here is saved by both.
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldCode, tCardResCountHisEntity.Code);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldName, tCardResCountHisEntity.Name);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldCardno, tCardResCountHisEntity.Cardno);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldKindNo, tCardResCountHisEntity.KindNo);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldOrderno, tCardResCountHisEntity.Orderno);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldVoucher, tCardResCountHisEntity.Voucher);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldIDNumber, tCardResCountHisEntity.IDNumber);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldValidDateTimeBegin, tCardResCountHisEntity.ValidDateTimeBegin);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldValidDateTimeEnd, tCardResCountHisEntity.ValidDateTimeEnd);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldAllowTimes1, tCardResCountHisEntity.AllowTimes1);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldAllowTimes2, tCardResCountHisEntity.AllowTimes2);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldDayConsumeTimes, tCardResCountHisEntity.DayConsumeTimes);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldAllowMoney1, tCardResCountHisEntity.AllowMoney1);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldAllowMoney2, tCardResCountHisEntity.AllowMoney2);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldCardPosItemID, tCardResCountHisEntity.CardPosItemID);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldAllowTimesNinOne, tCardResCountHisEntity.AllowTimesNinOne);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldT_AccountID, tCardResCountHisEntity.T_AccountID);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldCardStatus, tCardResCountHisEntity.CardStatus);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldLastConsumeTime, tCardResCountHisEntity.LastConsumeTime);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldSortCode, tCardResCountHisEntity.SortCode);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldDeletionStateCode, tCardResCountHisEntity.DeletionStateCode);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldEnabled, tCardResCountHisEntity.Enabled);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldDescription, tCardResCountHisEntity.Description);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldIdnamelist, tCardResCountHisEntity.Idnamelist);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldIdnolist, tCardResCountHisEntity.Idnolist);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldTActivitySessionId, tCardResCountHisEntity.TActivitySessionId);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldJsbdate, tCardResCountHisEntity.Jsbdate);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldJsedate, tCardResCountHisEntity.Jsedate);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldInNum, tCardResCountHisEntity.InNum);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldOutNum, tCardResCountHisEntity.OutNum);
			sqlBuilder.SetValue(tCardResCountHisEntity.FieldPreCondtion, tCardResCountHisEntity.PreCondtion);
        }
        #endregion

        #region 删除Delete(int id)
        /// <summary>
        /// 删除一行数据
        /// </summary>
        /// <returns>影响行数</returns>
        public int Delete(int id)
        {
            // Delegates to the inherited Delete that takes a column/value pair, here the Id column
            // equal to id.
            return this.Delete(new KeyValuePair<string, object>(tCardResCountHisEntity.FieldId, id));
        }
        #endregion

        #region 构建记录操作日志时的修改字段值字符串GetUpdateLog(tCardResCountHisEntity newEntity)
        /// <summary>
        /// 构建记录操作日志时的修改字段值字符串
        /// </summary>
        /// <param name="newEntity">修改后的记录</param>
        /// <returns>修改字段值字符串</returns>
        public string GetUpdateLog(tCardResCountHisEntity newEntity)
        {
            // Reloads the stored row by the new entity's Id; a null Id becomes an empty string,
            // which makes int.Parse throw.
            tCardResCountHisEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new StringBuilder();
            // The property loop runs only when Equals reports the two entities as different;
            // otherwise the log is an empty string.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Every public property of the entity type is passed to BuildUpdateLog with its
                // display name from GetPropertyName, and each returned piece is appended in the
                // order GetProperties yields them.
                PropertyInfo[] properties = typeof(tCardResCountHisEntity).GetProperties();
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldValue = properties[i].GetValue(oldEntity, null);
                    object newValue = properties[i].GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }
        #endregion

        #region 构建记录操作日志时的修改字段值字符串GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 构建记录操作日志时的修改字段值字符串
        /// </summary>
        /// <param name="id">修改记录的主键</param>
        /// <param name="parameter">字段名及字段值</param>
        /// <returns>修改字段值字符串</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank instance is used only to look up the display name for the key; the old
            // value is read separately by the inherited GetProperty from the id and key.
            tCardResCountHisEntity tCardResCountHisEntity = new tCardResCountHisEntity();
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, tCardResCountHisEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region 构建记录操作日志时的修改字段值字符串GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 构建记录操作日志时的修改字段值字符串
        /// </summary>
        /// <param name="id">修改记录的主键</param>
        /// <param name="parameters">字段列表</param>
        /// <returns>修改字段值字符串</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Loads the stored row once, then reads each key's old value by reflection, so every
            // key must be an entity property name; for an unknown name GetProperty returns null
            // and the GetValue call on it throws.
            tCardResCountHisEntity tCardResCountHisEntity = GetEntity(id);
            StringBuilder updateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = tCardResCountHisEntity.GetType().GetProperty(parameter.Key).GetValue(tCardResCountHisEntity, null);
                object newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, tCardResCountHisEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
        #endregion
    }
}
