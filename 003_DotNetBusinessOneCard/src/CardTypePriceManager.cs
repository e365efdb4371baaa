/*
 * Maps CardTypePriceEntity objects to rows of a table through the base manager, using an integer
 * key in the Id column. Constructors fix the table name, key, identity setting, connection and
 * user and permission context. Add and Update build SQLBuilder statements through the shared
 * SetEntity and add audit columns from UserInfo, while GetEntity and Delete filter on Id or Code.
 * How AddEntity produces the key depends on the Identity and ReturnId flags and the database type,
 * and only some of those paths return a key. The GetUpdateLog overloads compare stored and new
 * values field by field through BuildUpdateLog.
 */
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 实体对象的管理。
    /// </summary>
    public class CardTypePriceManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 数据表的主键。
        /// </summary>

        public CardTypePriceManager()
        {
            // Identity starts from the entity class's keyIsIdentity flag. AddEntity reads it to
            // decide whether it writes the Id itself or leaves the key to the database.
            CurrentTableName = CardTypePriceEntity.TableName;
            PrimaryKey = "Id";
            Identity = CardTypePriceEntity.keyIsIdentity;
        }

        /// <summary>
        /// 数据表的主键。
        /// </summary>
        /// <param name="tableName">数据表名</param>
        public CardTypePriceManager(string tableName)
        {
            // Only the table name differs from the parameterless constructor; the column names
            // from CardTypePriceEntity are still used, so the named table needs that layout.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = CardTypePriceEntity.keyIsIdentity;
        }

        /// <summary>
        /// 实体对象的管理。
        /// </summary>
        /// <param name="dbHelper">数据库连接类。</param>
        public CardTypePriceManager(IDbHelper dbHelper) : this()
        {
            // Chaining to this() sets the table, key and identity first; the connection set here
            // is used for every statement and for the DbHelper.CurrentDbType checks in AddEntity.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 实体对象的管理。
        /// </summary>
        /// <param name="userInfo">当前登录用户。</param>
        public CardTypePriceManager(BaseUserInfo userInfo) : this()
        {
            // While UserInfo is null, the creator and modifier id and name columns are left out of
            // inserts and updates.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 实体对象的管理。
        /// </summary>
        /// <param name="dbHelper">数据库连接类。</param>
        /// <param name="userInfo">当前登录用户。</param>
        public CardTypePriceManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 实体对象的管理。
        /// </summary>
        /// <param name="dbHelper">数据库连接类。</param>
        /// <param name="userInfo">当前登录用户。</param>
        /// <param name="tableName">数据表名</param>
        public CardTypePriceManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so it replaces the entity's default table name.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 实体对象的管理。
        /// </summary>
        /// <param name="dbHelper">数据库连接。</param>
        /// <param name="userInfo">当前登录用户。</param>
        /// <param name="dtOptionInfo">当前登录用户权限列表。</param>
        public CardTypePriceManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            // The permission table is only stored on the base manager; this class never reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 插入一个实体对象。
        /// </summary>
        /// <param name="cardTypePriceEntity">CardTypePrice业务实体。</param>
        public string Add(CardTypePriceEntity cardTypePriceEntity)
        {
            return AddEntity(cardTypePriceEntity);
        }

        /// <summary>
        /// 插入一个实体对象。
        /// </summary>
        /// <param name="cardTypePriceEntity">CardTypePrice业务实体。</param>
        /// <param name="identity">是否是自增列。</param>
        /// <param name="returnId">是否返回ID。</param>
        public string Add(CardTypePriceEntity cardTypePriceEntity, bool identity, bool returnId)
        {
            // Both flags stay on the manager after this call, so later one-argument Add calls
            // reuse them. AddEntity reads them without resetting either one.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(cardTypePriceEntity);
        }

        /// <summary>
        /// 更新一个实体对象。
        /// </summary>
        /// <param name="cardTypePriceEntity">CardTypePrice业务实体。</param>
        public int Update(CardTypePriceEntity cardTypePriceEntity)
        {
            return UpdateEntity(cardTypePriceEntity);
        }

        /// <summary>
        /// 获得一个实体类并且初始化。
        /// </summary>
        /// <param name="id">编号。</param>
        /// <returns>业务实体类。</returns>
        public CardTypePriceEntity GetEntity(string id)
        {
            // int.Parse throws FormatException for text that is not a whole number and
            // ArgumentNullException for null, so string ids must be digits.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获得一个实体类并且初始化。
        /// </summary>
        /// <param name="id">编号。</param>
        /// <returns>业务实体类。</returns>
        public CardTypePriceEntity GetEntity(int id)
        {
            // The integer id is matched against the Id column, and the entity constructor fills
            // the entity from the returned DataTable.
            CardTypePriceEntity cardTypePriceEntity = new CardTypePriceEntity(GetDataTable(new KeyValuePair<string, object>(CardTypePriceEntity.FieldId, id), 0, null));
            return cardTypePriceEntity;
        }

        /// <summary>
        /// 根据 CardTypePrice 的 Code 返回 CardTypePrice 实体对象。
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>实体对象。</returns>
        public CardTypePriceEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but on the Code column instead of the key.
            CardTypePriceEntity cardTypePriceEntity = new CardTypePriceEntity(GetDataTable(new KeyValuePair<string, object>(CardTypePriceEntity.FieldCode, code), 0, null));
            return cardTypePriceEntity;
        }

        /// <summary>
        /// 插入一个CardTypePrice实体对象。
        /// </summary>
        /// <param name="cardTypePriceEntity">CardTypePrice业务实体。</param>
        public string AddEntity(CardTypePriceEntity cardTypePriceEntity)
        {
            var result = string.Empty;
            // A SortCode of null or 0 counts as unset and is replaced with the next sequence value
            // for the current table name before SetEntity writes it.
            if (cardTypePriceEntity.SortCode == null || (cardTypePriceEntity.SortCode == 0))
            {
                cardTypePriceEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, CardTypePriceEntity.FieldId);
            // Without Identity, the caller's Id is written as given and result stays empty, so
            // this path returns an empty string.
            if (!Identity)
            {
                sqlBuilder.SetValue(CardTypePriceEntity.FieldId, cardTypePriceEntity.Id);
            }
            else
            {
                // With Identity but without ReturnId on Oracle or DB2, the key is computed inside
                // the INSERT by a sequence. No value is known to return, so result stays empty.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For example, a table named card_type_price gives the formula
                        // SEQ_CARD_TYPE_PRICE.NEXTVAL, so a sequence with that upper-cased name
                        // has to exist.
                        sqlBuilder.SetFormula(CardTypePriceEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        // DB2 reads the same sequence with NEXT VALUE FOR SEQ_ plus the
                        // upper-cased table name.
                        sqlBuilder.SetFormula(CardTypePriceEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // With ReturnId on Oracle or DB2, the next value is fetched first so it can be
                    // written explicitly and returned. SQL Server and Access fall through to the
                    // EndInsert step below.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // An Id already on the entity is kept, and result stays empty. Only a null
                        // Id triggers the sequence read, and its text is parsed to int, so a
                        // non-numeric value throws FormatException.
                        if (cardTypePriceEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = sequenceManager.GetSequence(CurrentTableName);
                            }
                            cardTypePriceEntity.Id = int.Parse(result);
                        }
                        sqlBuilder.SetValue(CardTypePriceEntity.FieldId, cardTypePriceEntity.Id);
                    }
                }
            }

            // SetEntity writes SortCode among the business columns, so the sequence step above
            // must come first.
            SetEntity(sqlBuilder, cardTypePriceEntity);

            // Creator columns depend on a known user, but CreateOn is set on every insert.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardTypePriceEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardTypePriceEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardTypePriceEntity.FieldCreateOn);

            // Inserts also fill the modification columns, so a new row starts with matching create
            // and modify data.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardTypePriceEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardTypePriceEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardTypePriceEntity.FieldModifiedOn);

            // For example, with Identity set on SQL Server, EndInsert's result is converted to
            // text and becomes the returned key. On every other path EndInsert's result is
            // ignored.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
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
        /// 更新一个CardTypePrice实体对象。
        /// </summary>
        /// <param name="cardTypePriceEntity">CardTypePrice业务实体。</param>
        public int UpdateEntity(CardTypePriceEntity cardTypePriceEntity)
        {
            // Unlike inserts, this builder gets no Identity or ReturnId flags.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);

            sqlBuilder.BeginUpdate(CurrentTableName);

            // Every column in SetEntity is rewritten, not only the changed ones. The create
            // columns are left alone, so creation audit data is kept.
            SetEntity(sqlBuilder, cardTypePriceEntity);



            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardTypePriceEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardTypePriceEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardTypePriceEntity.FieldModifiedOn);
            // Only the entity's Id picks the row; the count returned by EndUpdate goes back to the
            // caller, and it is zero when no row matches.
            sqlBuilder.SetWhere(CardTypePriceEntity.FieldId, cardTypePriceEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 赋值给实体对象。
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, CardTypePriceEntity cardTypePriceEntity)
        {
            // Shared by insert and update, so a column added here is written by both. The key and
            // audit columns are set by the callers.
            sqlBuilder.SetValue(CardTypePriceEntity.FieldCode, cardTypePriceEntity.Code);
            sqlBuilder.SetValue(CardTypePriceEntity.FieldName, cardTypePriceEntity.Name);
            sqlBuilder.SetValue(CardTypePriceEntity.FieldCardpriceID, cardTypePriceEntity.CardpriceID);
            sqlBuilder.SetValue(CardTypePriceEntity.FieldKindno, cardTypePriceEntity.Kindno);
            sqlBuilder.SetValue(CardTypePriceEntity.FieldEnabled, cardTypePriceEntity.Enabled);
            sqlBuilder.SetValue(CardTypePriceEntity.FieldDeletionStateCode, cardTypePriceEntity.DeletionStateCode);
            sqlBuilder.SetValue(CardTypePriceEntity.FieldSortCode, cardTypePriceEntity.SortCode);
            sqlBuilder.SetValue(CardTypePriceEntity.FieldDescription, cardTypePriceEntity.Description);
        }

        /// <summary>
        /// 删除一个实体。
        /// </summary>
        /// <param name="id">编号。</param>
        public int Delete(int id)
        {
            // Takes an int to match the integer key and lets the base Delete filter on the Id
            // column.
            return Delete(new KeyValuePair<string, object>(CardTypePriceEntity.FieldId, id));
        }

        /// <summary>
        /// 获取新的实体对象与数据库中实体对象的不一致的项目并记录日志。
        /// </summary>
        /// <param name="newEntity">新的实体对象。</param>
        /// <returns>修改记录。</returns>
        public string GetUpdateLog(CardTypePriceEntity newEntity)
        {
            // The Id is turned into text and parsed back to int by GetEntity(string), so an Id
            // that does not print as a whole number makes int.Parse throw.
            CardTypePriceEntity entity = GetEntity(newEntity.Id.ToString());
            StringBuilder result = new StringBuilder();
            if (entity.GetType() == newEntity.GetType())
            {
                if (!entity.Equals(newEntity))
                {
                    // Each public property's old and new value goes to BuildUpdateLog, and
                    // whatever text it returns is appended.
                    PropertyInfo[] properties = typeof(CardTypePriceEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        var oldValue = properties[i].GetValue(entity, null);
                        var newValue = properties[i].GetValue(newEntity, null);
                        result.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                    }
                }
            }
            return result.ToString();
        }

        /// <summary>
        /// 获得参数对象与数据库中对应的对象（根据主键）的不一致的项目并记录日志。
        /// </summary>
        /// <param name="id">主键。</param>
        /// <param name="parameter">需要修改的参数</param>
        /// <returns>修改记录。</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            CardTypePriceEntity entityBase = new CardTypePriceEntity();
            // The key is passed to the base GetProperty with the id, so it names a column of the
            // stored row; the empty entity only supplies the display name.
            var oldValue = GetProperty(id, parameter.Key);
            var newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, entityBase.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获得参数对象与数据库中对应的对象（根据主键）的不一致的项目并记录日志。
        /// </summary>
        /// <param name="id">主键。</param>
        /// <param name="parameters">需要修改的参数。</param>
        /// <returns>修改记录。</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // GetEntity(string) parses the id as an integer, so a non-numeric id throws before any
            // comparison. An empty parameter list returns an empty string.
            CardTypePriceEntity cardTypePriceEntity = GetEntity(id);
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The key must match a property name exactly; an unknown key makes GetProperty
                // return null, and GetValue then throws NullReferenceException.
                var fromValue = cardTypePriceEntity.GetType().GetProperty(parameter.Key).GetValue(cardTypePriceEntity, null);
                var toValue = parameter.Value;
                result.Append(BuildUpdateLog(parameter.Key, cardTypePriceEntity.GetPropertyName(parameter.Key), fromValue, toValue));
            }
            return result.ToString();
        }
    }
}
