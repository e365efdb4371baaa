/*
 * Maps rows of one table to tAllcardEntity objects and back, building insert and update statements
 * with SQLBuilder and using the BaseManager helpers for selects, deletes and single values. Add
 * and Update hand off to AddEntity and UpdateEntity, and both of those fill the business columns
 * through the shared SetEntity before adding their own key and audit columns. The Identity and
 * ReturnId properties are set by the three-argument Add and kept on the manager afterwards;
 * together they decide how AddEntity fills the Id column and what string it returns. The
 * GetUpdateLog overloads read the stored values through GetEntity or GetProperty and join the text
 * that BuildUpdateLog produces for each changed field.
 */
namespace DotNet.Business.OneCard
{
    using System.Collections.Generic;
    using System.Data;
    using System.Reflection;
    using System.Text;
    using DotNet.Utilities;

    /// <summary>
    /// 约定表管理
    /// </summary>
    public class tAllcardManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Sets the entity's table name and "Id" as the primary key; the dbHelper and userInfo
        /// constructors chain here, so they keep these defaults.
        /// </summary>
        public tAllcardManager()
        {
            CurrentTableName = tAllcardEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so only the table name is set here and
        /// PrimaryKey keeps whatever value the base class gives it.
        /// </summary>
        public tAllcardManager(string tableName)
        {
            CurrentTableName = tableName;
        }

        public tAllcardManager(IDbHelper dbHelper): this()
        {
            DbHelper = dbHelper;
        }

        public tAllcardManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        public tAllcardManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// The chained constructors set tAllcardEntity.TableName first, and the given table name
        /// then replaces it.
        /// </summary>
        public tAllcardManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }

        /// <summary>
        /// Stores the option table in the inherited dtOptionInfo field; no other member of this
        /// class reads it.
        /// </summary>
        public tAllcardManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tAllcardEntity">约定</param>
        public string Add(tAllcardEntity tAllcardEntity)
        {
            return AddEntity(tAllcardEntity);
        }

        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tAllcardEntity">约定</param>
        public string Add(tAllcardEntity tAllcardEntity, bool identity, bool returnId)
        {
            // The two flags are stored on the manager rather than passed along, so they also apply
            // to every later AddEntity call on the same instance.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(tAllcardEntity);
        }


        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tAllcardEntity">约定</param>
        public int Update(tAllcardEntity tAllcardEntity)
        {
            return UpdateEntity(tAllcardEntity);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>约定</returns>
        public tAllcardEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text, so "42" loads the row whose Id is 42,
            // but "abc" fails before any query runs.
            return GetEntity(int.Parse(id));
        }
        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id">id</param>
        /// <returns>约定</returns>
        public tAllcardEntity GetEntity(int id)
        {
            // Selects rows where the Id column equals id and wraps the returned table in a new
            // entity; what that entity holds when no row matches is decided by the tAllcardEntity
            // constructor.
            tAllcardEntity tAllcardEntity = new tAllcardEntity(GetDataTable(new KeyValuePair<string, object>(tAllcardEntity.FieldId, id)));
            return tAllcardEntity;
        }

        /// <summary>
        /// 根据代码获取实体
        /// </summary>
        /// <param name="code">代码</param>
        /// <returns>约定</returns>
        public tAllcardEntity GetEntityByCode(string code)
        {
            // This is the same lookup as GetEntity(int), but it filters on the Code column instead
            // of Id.
            tAllcardEntity tAllcardEntity = new tAllcardEntity(GetDataTable(new KeyValuePair<string, object>(tAllcardEntity.FieldCode, code)));
            return tAllcardEntity;
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="tAllcardEntity">约定</param>
        public string AddEntity(tAllcardEntity tAllcardEntity)
        {
            // Becomes the return value; it gets a value only from the sequence manager or from the
            // MySql/SQLite insert result, and on every other path the method returns an empty
            // string.
            string oIdentity = string.Empty;
            // A SortCode that is null or 0 counts as unset and is replaced by
            // BaseClass.GetSequence for the current table; any other value, even a negative one,
            // is kept.
            if (!(tAllcardEntity.SortCode.HasValue && tAllcardEntity.SortCode != 0))
            {
                tAllcardEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, tAllcardEntity.FieldId);

            // With Identity off, the caller's Id is written as it is.
            if (!Identity)
            {
                sqlBuilder.SetValue(tAllcardEntity.FieldId, tAllcardEntity.Id);
            }
            else
            {
                // With Identity on and ReturnId off, on Oracle or SQL Server, the database fills
                // Id from a sequence named SEQ_ plus the upper-cased table name. For a table named
                // abc, the expression is SEQ_ABC.NEXTVAL or NEXT VALUE FOR SEQ_ABC. The new key is
                // not read back here.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    // 使用序列
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tAllcardEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tAllcardEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Only Oracle and SQL Server take this branch, which covers ReturnId on. An Id
                    // the caller already set is written unchanged, and the return value then stays
                    // empty.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // 获取序列
                        if (!tAllcardEntity.Id.HasValue)
                        {
                            // oIdentity is still empty at this point, so a missing Id always leads
                            // to one call to BaseSequenceManager; its text is parsed as int, so a
                            // non-numeric sequence value throws.
                            if (string.IsNullOrEmpty(oIdentity))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                oIdentity = sequenceManager.GetSequence(CurrentTableName);
                            }
                            // Writing the key back to the entity lets the caller read the new Id,
                            // and oIdentity also returns it.
                            tAllcardEntity.Id = int.Parse(oIdentity);
                        }
                        sqlBuilder.SetValue(tAllcardEntity.FieldId, tAllcardEntity.Id);
                    }
                }
            }
            // The business columns come first. The create and modify user columns are added only
            // when UserInfo is set, but both timestamps are always filled through SetDBNow.
            SetEntity(sqlBuilder, tAllcardEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tAllcardEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(tAllcardEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tAllcardEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tAllcardEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tAllcardEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tAllcardEntity.FieldModifiedOn);
            // For MySql and SQLite with Identity on, no Id was written above, and the value
            // returned by EndInsert becomes the result string; on every other path that value is
            // discarded.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.SQLite))
            {
                oIdentity = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return oIdentity;
        }

        /// <summary>
        /// 修改实体
        /// </summary>
        /// <param name="tAllcardEntity">约定</param>
        public int UpdateEntity(tAllcardEntity tAllcardEntity)
        {
            // An update rewrites every column listed in SetEntity, including SortCode and
            // DeletionStateCode, from the entity's current values, and it leaves the create
            // columns untouched.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            SetEntity(sqlBuilder, tAllcardEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(tAllcardEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(tAllcardEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tAllcardEntity.FieldModifiedOn);
            // The WHERE clause matches on Id only, and the int returned by EndUpdate is passed
            // back unchanged.
            sqlBuilder.SetWhere(tAllcardEntity.FieldId, tAllcardEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Insert and update both use this list, so a column added here is written by both; Id and
        /// the audit columns are set by the callers instead.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tAllcardEntity tAllcardEntity)
        {
            sqlBuilder.SetValue(tAllcardEntity.FieldCode, tAllcardEntity.Code);
            sqlBuilder.SetValue(tAllcardEntity.FieldName, tAllcardEntity.Name);
            sqlBuilder.SetValue(tAllcardEntity.FieldCardno, tAllcardEntity.Cardno);
            sqlBuilder.SetValue(tAllcardEntity.FieldPhysicalno, tAllcardEntity.Physicalno);
            sqlBuilder.SetValue(tAllcardEntity.FieldBeginSerialno, tAllcardEntity.BeginSerialno);
            sqlBuilder.SetValue(tAllcardEntity.FieldEndSerialno, tAllcardEntity.EndSerialno);
            sqlBuilder.SetValue(tAllcardEntity.FieldLastmoney, tAllcardEntity.Lastmoney);
            sqlBuilder.SetValue(tAllcardEntity.FieldLastmoney2, tAllcardEntity.Lastmoney2);
            sqlBuilder.SetValue(tAllcardEntity.FieldCardSerialno, tAllcardEntity.CardSerialno);
            sqlBuilder.SetValue(tAllcardEntity.FieldPeople_id, tAllcardEntity.People_id);
            sqlBuilder.SetValue(tAllcardEntity.FieldCipher, tAllcardEntity.Cipher);
            sqlBuilder.SetValue(tAllcardEntity.FieldBuildDate, tAllcardEntity.BuildDate);
            sqlBuilder.SetValue(tAllcardEntity.FieldMakedate, tAllcardEntity.Makedate);
            sqlBuilder.SetValue(tAllcardEntity.FieldStarttime, tAllcardEntity.Starttime);
            sqlBuilder.SetValue(tAllcardEntity.FieldEndtime, tAllcardEntity.Endtime);
            sqlBuilder.SetValue(tAllcardEntity.FieldMediumType, tAllcardEntity.MediumType);
            sqlBuilder.SetValue(tAllcardEntity.FieldKind_no, tAllcardEntity.Kind_no);
            sqlBuilder.SetValue(tAllcardEntity.FieldAllowtimes, tAllcardEntity.Allowtimes);
            sqlBuilder.SetValue(tAllcardEntity.FieldMakeuser, tAllcardEntity.Makeuser);
            sqlBuilder.SetValue(tAllcardEntity.FieldOrderno, tAllcardEntity.Orderno);
            sqlBuilder.SetValue(tAllcardEntity.FieldSaletimes, tAllcardEntity.Saletimes);
            sqlBuilder.SetValue(tAllcardEntity.FieldRec_money2, tAllcardEntity.Rec_money2);
            sqlBuilder.SetValue(tAllcardEntity.FieldRec_money, tAllcardEntity.Rec_money);
            sqlBuilder.SetValue(tAllcardEntity.FieldWill_money, tAllcardEntity.Will_money);
            sqlBuilder.SetValue(tAllcardEntity.FieldOrdPrice, tAllcardEntity.OrdPrice);
            sqlBuilder.SetValue(tAllcardEntity.FieldPrice, tAllcardEntity.Price);
            sqlBuilder.SetValue(tAllcardEntity.FieldPrintPrice, tAllcardEntity.PrintPrice);
            sqlBuilder.SetValue(tAllcardEntity.FieldAPPID, tAllcardEntity.APPID);
            sqlBuilder.SetValue(tAllcardEntity.FieldSortCode, tAllcardEntity.SortCode);
            sqlBuilder.SetValue(tAllcardEntity.FieldDeletionStateCode, tAllcardEntity.DeletionStateCode);
            sqlBuilder.SetValue(tAllcardEntity.FieldEnabled, tAllcardEntity.Enabled);
            sqlBuilder.SetValue(tAllcardEntity.FieldDescription, tAllcardEntity.Description);
            sqlBuilder.SetValue(tAllcardEntity.FieldZKID, tAllcardEntity.ZKID);
            sqlBuilder.SetValue(tAllcardEntity.FieldZJNM, tAllcardEntity.ZJNM);
            sqlBuilder.SetValue(tAllcardEntity.FieldZJID, tAllcardEntity.ZJID);
            sqlBuilder.SetValue(tAllcardEntity.FieldIDCount, tAllcardEntity.IDCount);
            sqlBuilder.SetValue(tAllcardEntity.FieldPaidtype, tAllcardEntity.Paidtype);
            sqlBuilder.SetValue(tAllcardEntity.FieldSocialNM, tAllcardEntity.SocialNM);
            sqlBuilder.SetValue(tAllcardEntity.FieldSocialno, tAllcardEntity.Socialno);
        }

        public int Delete(int id)
        {
            // Builds an Id filter and returns the result of the inherited Delete.
            return Delete(new KeyValuePair<string, object>(tAllcardEntity.FieldId, id));
        }


        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="newEntity">新实体</param>
        public string GetUpdateLog(tAllcardEntity newEntity)
        {
            // newEntity.Id must hold a value, because a null Id becomes an empty string, which
            // int.Parse rejects.
            tAllcardEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder oUpdateLog = new StringBuilder();
            // GetEntity always builds a plain tAllcardEntity, so a newEntity of a derived type
            // fails this test and produces an empty log; so does one that Equals reports as equal.
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // 不相等
                if (oldEntity.Equals(newEntity) == false)
                {
                    // Every public property goes to BuildUpdateLog with its caption from
                    // GetPropertyName, and the pieces are joined in reflection order;
                    // BuildUpdateLog decides which properties produce text.
                    PropertyInfo[] properties = typeof(tAllcardEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object oOldValue = properties[i].GetValue(oldEntity, null);
                        object oNewValue = properties[i].GetValue(newEntity, null);
                        oUpdateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oOldValue, oNewValue));
                    }
                }
            }
            return oUpdateLog.ToString();
        }

        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">参数</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tAllcardEntity newEntity = new tAllcardEntity();
            // Only this one stored value is read, through GetProperty; the blank entity is used
            // only to look up the caption for the key.
            object oOldValue = GetProperty(id, parameter.Key);
            object oNewValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oOldValue, oNewValue);
        }

        /// <summary>
        /// 修改日志
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">参数</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            tAllcardEntity oldEntity = GetEntity(id);

            StringBuilder oUpdateLog = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must be the exact name of a public property, because an unknown key
                // makes GetProperty return null and the GetValue call then throws. An empty list
                // returns an empty string, but the row is still loaded.
                object oOldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object oNewValue = parameter.Value;
                oUpdateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oOldValue, oNewValue));
            }

            return oUpdateLog.ToString();
        }
    }
}
