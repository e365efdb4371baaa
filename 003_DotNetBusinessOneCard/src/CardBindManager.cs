/*
 * Maps CardBindEntity objects to rows of a table through the base manager. Constructors fix the
 * table name, the "Id" key, the connection and the user and permission context. Add, Update,
 * GetEntity and Delete turn entities into filtered reads or SQLBuilder statements. AddEntity and
 * UpdateEntity share SetEntity, so both write the same business columns before adding audit
 * columns from UserInfo. Inserts give each row a string key, either the entity's own Id or a fresh
 * GUID, and fill SortCode from a table sequence when it is unset. The GetUpdateLog overloads load
 * the stored row, pass old and new values per field to BuildUpdateLog and join what it returns
 * into one string.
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
    public class CardBindManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// 数据表的主键。
        /// </summary>

        public CardBindManager()
        {
            // The table name and identity setting come from the entity class, so a manager built
            // this way reads and writes the entity's own table.
            CurrentTableName = CardBindEntity.TableName;
            PrimaryKey = "Id";
            Identity = CardBindEntity.keyIsIdentity;
        }

        /// <summary>
        /// 数据表的主键。
        /// </summary>
        /// <param name="tableName">数据表名</param>
        public CardBindManager(string tableName)
        {
            // Only the table name differs from the parameterless constructor. The key column and
            // the column names in SetEntity stay those of CardBindEntity, so the named table needs
            // the same column layout.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = CardBindEntity.keyIsIdentity;
        }

        /// <summary>
        /// 实体对象的管理。
        /// </summary>
        /// <param name="dbHelper">数据库连接类。</param>
        public CardBindManager(IDbHelper dbHelper) : this()
        {
            // Chaining to this() sets the table, key and identity first, so only the connection is
            // added here, and every statement this manager builds goes through it.
            DbHelper = dbHelper;
        }

        /// <summary>
        /// 实体对象的管理。
        /// </summary>
        /// <param name="userInfo">当前登录用户。</param>
        public CardBindManager(BaseUserInfo userInfo) : this()
        {
            // UserInfo feeds the creator and modifier columns in AddEntity and UpdateEntity; while
            // it is null those columns are left out of the statements.
            UserInfo = userInfo;
        }

        /// <summary>
        /// 实体对象的管理。
        /// </summary>
        /// <param name="dbHelper">数据库连接类。</param>
        /// <param name="userInfo">当前登录用户。</param>
        public CardBindManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// 实体对象的管理。
        /// </summary>
        /// <param name="dbHelper">数据库连接类。</param>
        /// <param name="userInfo">当前登录用户。</param>
        /// <param name="tableName">数据表名</param>
        public CardBindManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // This runs after the chained constructors, so the given table name replaces the
            // entity default they set.
            CurrentTableName = tableName;
        }

        /// <summary>
        /// 实体对象的管理。
        /// </summary>
        /// <param name="dbHelper">数据库连接。</param>
        /// <param name="userInfo">当前登录用户。</param>
        /// <param name="dtOptionInfo">当前登录用户权限列表。</param>
        public CardBindManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            // The permission table is only stored on the base manager; nothing in this class reads
            // it.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 插入一个实体对象。
        /// </summary>
        /// <param name="cardBindEntity">CardBind业务实体。</param>
        public string Add(CardBindEntity cardBindEntity)
        {
            // Uses whatever ReturnId value the manager currently holds, which an earlier call to
            // the three-argument Add may have changed.
            return AddEntity(cardBindEntity);
        }

        /// <summary>
        /// 插入一个实体对象。
        /// </summary>
        /// <param name="cardBindEntity">CardBind业务实体。</param>
        /// <param name="identity">是否是自增列。</param>
        /// <param name="returnId">是否返回ID。</param>
        public string Add(CardBindEntity cardBindEntity, bool identity, bool returnId)
        {
            // Both flags stay on the manager after this call and apply to later inserts, but
            // AddEntity sets Identity back to false before it builds the statement.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(cardBindEntity);
        }

        /// <summary>
        /// 更新一个实体对象。
        /// </summary>
        /// <param name="cardBindEntity">CardBind业务实体。</param>
        public int Update(CardBindEntity cardBindEntity)
        {
            return UpdateEntity(cardBindEntity);
        }

        /// <summary>
        /// 获得一个实体类并且初始化。
        /// </summary>
        /// <param name="id">编号。</param>
        /// <returns>业务实体类。</returns>
        public CardBindEntity GetEntity(string id)
        {
            // Filters the table on the Id column and hands the returned DataTable to the entity
            // constructor, which fills the entity from it.
            CardBindEntity cardBindEntity = new CardBindEntity(GetDataTable(new KeyValuePair<string, object>(CardBindEntity.FieldId, id), 0, null));
            return cardBindEntity;
        }

        /// <summary>
        /// 根据 CardBind 的 Code 返回 CardBind 实体对象。
        /// </summary>
        /// <param name="code">Code</param>
        /// <returns>实体对象。</returns>
        public CardBindEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but filtered on the Code column instead of the key.
            CardBindEntity cardBindEntity = new CardBindEntity(GetDataTable(new KeyValuePair<string, object>(CardBindEntity.FieldCode, code), 0, null));
            return cardBindEntity;
        }

        /// <summary>
        /// 插入一个CardBind实体对象。
        /// </summary>
        /// <param name="cardBindEntity">CardBind业务实体。</param>
        public string AddEntity(CardBindEntity cardBindEntity)
        {
            var result = string.Empty;
            // With Identity forced off, every insert below writes an explicit Id, and the sequence
            // and identity branches that test Identity are not taken.
            Identity = false;
            // A SortCode of null or 0 counts as unset and is replaced with the next sequence value
            // for the current table name; any other value is kept and written by SetEntity.
            if (cardBindEntity.SortCode == null || (cardBindEntity.SortCode == 0))
            {
                cardBindEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            // result starts as the caller's Id, so a key that is already set is returned
            // unchanged. An empty Id gives an empty string here, and it is replaced by a GUID
            // below.
            if (cardBindEntity.Id != null)
            {
                result = cardBindEntity.Id.ToString();
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            // Opens an insert on the current table with Id as key column; the SetValue, SetFormula
            // and SetDBNow calls below all add to this statement until EndInsert runs it.
            sqlBuilder.BeginInsert(CurrentTableName, CardBindEntity.FieldId);
            if (!Identity)
            {
                // For example, an entity whose Id is null or "" gets a new GUID. The GUID is
                // written back to the entity and also returned, so the caller can read the key
                // from either.
                if (string.IsNullOrEmpty(cardBindEntity.Id))
                {
                    result = BaseBusinessLogic.NewGuid();
                    cardBindEntity.Id = result;
                }
                sqlBuilder.SetValue(CardBindEntity.FieldId, cardBindEntity.Id);
            }
            else
            {
                // This branch takes the key from the database. Without ReturnId on Oracle or DB2 a
                // sequence formula fills it; with ReturnId a value from BaseSequenceManager is
                // written explicitly.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(CardBindEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(CardBindEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        if (string.IsNullOrEmpty(cardBindEntity.Id))
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                result = sequenceManager.GetSequence(CurrentTableName);
                            }
                            cardBindEntity.Id = result;
                        }
                        sqlBuilder.SetValue(CardBindEntity.FieldId, cardBindEntity.Id);
                    }
                }
            }

            // SetEntity writes SortCode among the business columns, so the sequence step above has
            // to run before this call.
            SetEntity(sqlBuilder, cardBindEntity);

            // Creator columns are written only when a user is known, but CreateOn is set on every
            // insert.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardBindEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardBindEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardBindEntity.FieldCreateOn);

            // An insert also fills the modification columns, so a new row starts with matching
            // create and modify data.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardBindEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardBindEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardBindEntity.FieldModifiedOn);

            // Only on SQL Server or Access with Identity set does EndInsert's result become the
            // return value. Every other path returns the key chosen above and ignores EndInsert's
            // result.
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
        /// 更新一个CardBind实体对象。
        /// </summary>
        /// <param name="cardBindEntity">CardBind业务实体。</param>
        public int UpdateEntity(CardBindEntity cardBindEntity)
        {
            // Unlike inserts, this builder gets no Identity or ReturnId flags.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);

            sqlBuilder.BeginUpdate(CurrentTableName);

            // Every column in SetEntity is rewritten from the entity, not only the changed ones.
            // The create columns are not touched, so a row's creation audit data survives updates.
            SetEntity(sqlBuilder, cardBindEntity);



            if (UserInfo != null)
            {
                sqlBuilder.SetValue(CardBindEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(CardBindEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(CardBindEntity.FieldModifiedOn);
            // Only the entity's Id picks the row, so an Id that matches no row updates nothing;
            // the count returned by EndUpdate is passed back to the caller.
            sqlBuilder.SetWhere(CardBindEntity.FieldId, cardBindEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 赋值给实体对象。
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, CardBindEntity cardBindEntity)
        {
            // Shared by AddEntity and UpdateEntity, so a column added here is written by both. The
            // Id and audit columns are set by the callers instead.
            sqlBuilder.SetValue(CardBindEntity.FieldCode, cardBindEntity.Code);
            sqlBuilder.SetValue(CardBindEntity.FieldName, cardBindEntity.Name);
            sqlBuilder.SetValue(CardBindEntity.FieldMainCardNo, cardBindEntity.MainCardNo);
            sqlBuilder.SetValue(CardBindEntity.FieldMainKindno, cardBindEntity.MainKindno);
            sqlBuilder.SetValue(CardBindEntity.FieldMainOrderno, cardBindEntity.MainOrderno);
            sqlBuilder.SetValue(CardBindEntity.FieldCardNo, cardBindEntity.CardNo);
            sqlBuilder.SetValue(CardBindEntity.FieldKindno, cardBindEntity.Kindno);
            sqlBuilder.SetValue(CardBindEntity.FieldOrderno, cardBindEntity.Orderno);
            sqlBuilder.SetValue(CardBindEntity.FieldOperType, cardBindEntity.OperType);
            sqlBuilder.SetValue(CardBindEntity.FieldDescription, cardBindEntity.Description);
            sqlBuilder.SetValue(CardBindEntity.FieldEnabled, cardBindEntity.Enabled);
            sqlBuilder.SetValue(CardBindEntity.FieldDeletionStateCode, cardBindEntity.DeletionStateCode);
            sqlBuilder.SetValue(CardBindEntity.FieldSortCode, cardBindEntity.SortCode);
        }

        /// <summary>
        /// 删除一个实体。
        /// </summary>
        /// <param name="id">编号。</param>
        public int Delete(string id)
        {
            // Wraps the key in a column-value pair for the base Delete, which filters on the Id
            // column and supplies the returned count.
            return Delete(new KeyValuePair<string, object>(CardBindEntity.FieldId, id));
        }

        /// <summary>
        /// 获取新的实体对象与数据库中实体对象的不一致的项目并记录日志。
        /// </summary>
        /// <param name="newEntity">新的实体对象。</param>
        /// <returns>修改记录。</returns>
        public string GetUpdateLog(CardBindEntity newEntity)
        {
            // The stored row is loaded by the new entity's Id; a null Id makes ToString throw
            // NullReferenceException before any query runs.
            CardBindEntity entity = GetEntity(newEntity.Id.ToString());
            StringBuilder result = new StringBuilder();
            // entity is always a CardBindEntity, so this check fails only when newEntity is a
            // derived type, and then the log is empty.
            if (entity.GetType() == newEntity.GetType())
            {
                if (!entity.Equals(newEntity))
                {
                    // Reflection walks every public property of CardBindEntity and sends each old
                    // and new value to BuildUpdateLog, appending whatever text it returns.
                    PropertyInfo[] properties = typeof(CardBindEntity).GetProperties();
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
            CardBindEntity entityBase = new CardBindEntity();
            // Here the key goes to the base GetProperty together with the id, so it names a column
            // read from the stored row. The empty entity is used only to look up the display name.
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
            // One read of the stored row serves every parameter; an empty list returns an empty
            // string.
            CardBindEntity cardBindEntity = GetEntity(id);
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // The key must match a CardBindEntity property name exactly. An unknown key makes
                // GetProperty return null, and the GetValue call then throws
                // NullReferenceException.
                var fromValue = cardBindEntity.GetType().GetProperty(parameter.Key).GetValue(cardBindEntity, null);
                var toValue = parameter.Value;
                result.Append(BuildUpdateLog(parameter.Key, cardBindEntity.GetPropertyName(parameter.Key), fromValue, toValue));
            }
            return result.ToString();
        }
    }
}
