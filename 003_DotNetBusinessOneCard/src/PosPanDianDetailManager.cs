/*
 * Reads and writes rows of a stock-count detail table as PosPanDianDetailEntity objects, building
 * statements with SQLBuilder and fetching rows through the inherited GetDataTable. Keys are
 * integers: string ids are parsed with int.Parse before lookup, and Delete and GetEntity(int) take
 * the number directly. How AddEntity sets the key, and what it returns, depends on the Identity
 * and ReturnId flags held on the manager and on DbHelper.CurrentDbType, so callers that need the
 * new key must use a combination that yields it. Insert and update share SetEntity for the
 * business columns; the GetUpdateLog overloads read the stored row and must run before Update to
 * compare against the old values.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using DotNet.Utilities;
using System.Text;
using System.Reflection;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ManagerName
    /// 编 号（PosPanDianDetail）
    /// 名 称(PosPanDianDetail)
    /// 说 明(销售盘点明细表)
    /// 版 本（V2013.12.20.1706）
    /// 日 期：2013-12-20 17:06。
    /// </summary>
    public class PosPanDianDetailManager : BaseManager, IBaseManager
    {
        #region 构造函数和副节点PrimaryKey

        /// <summary>
        /// PosPanDianDetailManager构造器
        /// </summary>
        public PosPanDianDetailManager()
        {
            // Identity starts from the entity's keyIsIdentity flag and AddEntity keeps it, so this
            // flag decides how inserts obtain the key unless Add overrides it.
            CurrentTableName = PosPanDianDetailEntity.TableName;
            PrimaryKey = "Id";
            Identity = PosPanDianDetailEntity.keyIsIdentity;
        }

        /// <summary>
        /// PosPanDianDetailManager构造器
        /// </summary>
        /// <param name="tableName">试用表名</param>
        public PosPanDianDetailManager(string tableName)
        {
            // Key settings match the default constructor, with the table name supplied by the
            // caller and no DbHelper or UserInfo assigned here.
            CurrentTableName = tableName;
            PrimaryKey = "Id";
            Identity = PosPanDianDetailEntity.keyIsIdentity;
        }

        /// <summary>
        /// PosPanDianDetailManager构造器
        /// </summary>
        /// <param name="dbHelper">关联的数据库助手</param>
        public PosPanDianDetailManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        /// <summary>
        /// PosPanDianDetailManager构造器
        /// </summary>
        /// <param name="userInfo">关联的用户</param>
        public PosPanDianDetailManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// PosPanDianDetailManager构造器
        /// </summary>
        /// <param name="dbHelper">关联的数据库助手</param>
        /// <param name="userInfo">关联的用户</param>
        public PosPanDianDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// PosPanDianDetailManager构造器
        /// </summary>
        /// <param name="dbHelper">关联的数据库助手</param>
        /// <param name="userInfo">关联的用户</param>
        /// <param name="tableName">试用表名</param>
        public PosPanDianDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors set the entity's table name, so the given name
            // replaces it.
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// PosPanDianDetailManager构造器
        /// </summary>
        /// <param name="dbHelper">关联的数据库助手</param>
        /// <param name="userInfo">关联的用户</param>
        /// <param name="dtOptionInfo">传入用来显示名称的表</param>
        public PosPanDianDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored for the base class only; this class does not read it.
            this.dtOptionInfo = dtOptionInfo;
        }

        #endregion

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="posPanDianDetailEntity">数据实体</param>
        /// <returns>Id</returns>
        public string Add(PosPanDianDetailEntity posPanDianDetailEntity)
        {
            return AddEntity(posPanDianDetailEntity);
        }

        /// <summary>
        /// 增加一条记录
        /// </summary>
        /// <param name="posPanDianDetailEntity">数据实体</param>
        /// <param name="identity">标识列是否更新：True 为更新 False 不更新</param>
        /// <param name="returnId">获取标识值：True 为返回新添加的ID False 不返回</param>
        /// <returns>Id</returns>
        public string Add(PosPanDianDetailEntity posPanDianDetailEntity, bool identity, bool returnId)
        {
            // These flags stay set on the manager, so every later Add or AddEntity call uses them
            // until they are changed again.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(posPanDianDetailEntity);
        }

        /// <summary>
        /// 更新一条记录
        /// </summary>
        /// <param name="posPanDianDetailEntity">数据实体</param>
        /// <returns>影响的行数</returns>
        public int Update(PosPanDianDetailEntity posPanDianDetailEntity)
        {
            return UpdateEntity(posPanDianDetailEntity);
        }

        /// <summary>
        /// 获取对象的实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PosPanDianDetailEntity GetEntity(string id)
        {
            // int.Parse throws for null or non-numeric text, e.g. "12" looks up row 12, while
            // "A12" raises a FormatException before any query.
            return GetEntity(int.Parse(id));
        }
        /// <summary>
        /// 获取对象的实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public PosPanDianDetailEntity GetEntity(int id)
        {
            // Looks up rows whose Id column equals the integer and builds the entity from the
            // returned DataTable.
            PosPanDianDetailEntity posPanDianDetailEntity = new PosPanDianDetailEntity(GetDataTable(new KeyValuePair<string, object>(PosPanDianDetailEntity.FieldId, id)));
            return posPanDianDetailEntity;
        }

        /// <summary>
        /// 根据编号，得到数据实体
        /// </summary>
        /// <param name="code">编号</param>
        /// <returns>实体</returns>
        public PosPanDianDetailEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity, but filtered on Code.
            PosPanDianDetailEntity posPanDianDetailEntity = new PosPanDianDetailEntity(GetDataTable(new KeyValuePair<string, object>(PosPanDianDetailEntity.FieldCode, code)));
            return posPanDianDetailEntity;
        }

        /// <summary>
        /// 增加记录
        /// </summary>
        /// <param name="posPanDianDetailEntity">实体</param>
        /// <returns>返回 Id</returns>
        public string AddEntity(PosPanDianDetailEntity posPanDianDetailEntity)
        {
            // id stays empty unless a key is drawn from BaseSequenceManager or returned by
            // EndInsert, so several paths insert the row and still return an empty string.
            string id = string.Empty;
            // Null and 0 both count as an unset SortCode and are replaced by GetSequence on the
            // current table, e.g. 0 becomes the next sequence number while 7 is kept.
            if (posPanDianDetailEntity.SortCode == null || posPanDianDetailEntity.SortCode == 0)
            {
                posPanDianDetailEntity.SortCode = GetSequence(CurrentTableName); // 获取新的排序号
            }
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, PosPanDianDetailEntity.FieldId);
            // With Identity false, the entity's Id is inserted as given and no key is generated,
            // so the caller supplies Id, and this path returns an empty string.
            if (!this.Identity)
            {
                sqlBuilder.SetValue(PosPanDianDetailEntity.FieldId, posPanDianDetailEntity.Id);
            }
            else
            {
                // With Identity on and ReturnId off, Oracle and SQL Server take the key from a
                // sequence named SEQ_ plus the upper-cased table name inside the INSERT, e.g. for
                // a table named PosPanDianDetail the Oracle formula is
                // SEQ_POSPANDIANDETAIL.NEXTVAL; the value never reaches C#, so the method returns
                // an empty string.
                if ((this.ReturnId == false) && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(PosPanDianDetailEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(PosPanDianDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached when ReturnId is on or the database is another type; only Oracle and
                    // SQL Server write a key here, and other databases leave the Id column out.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        // A caller-supplied Id is kept and written, and the method then returns an
                        // empty string; only a null Id triggers BaseSequenceManager, whose result
                        // becomes both the entity's Id and the return value.
                        if (posPanDianDetailEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper,Identity);
                                id = baseSequenceManager.GetSequence(CurrentTableName);
                            }
                            // int.Parse throws if the sequence text is not a valid int, e.g. a
                            // value above 2147483647 raises an OverflowException, and the row is
                            // not inserted.
                            posPanDianDetailEntity.Id = int.Parse(id);
                        }
                        sqlBuilder.SetValue(PosPanDianDetailEntity.FieldId, posPanDianDetailEntity.Id);
                    }
                }
            }
            // Business columns come from the shared SetEntity after the key, followed by the audit
            // columns.
            SetEntity(sqlBuilder, posPanDianDetailEntity);
            // Creator and modifier user columns are set only when UserInfo is attached; both
            // timestamps come from the database clock regardless.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(PosPanDianDetailEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(PosPanDianDetailEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(PosPanDianDetailEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(PosPanDianDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(PosPanDianDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(PosPanDianDetailEntity.FieldModifiedOn);
            // For Access and MySQL with Identity on, the Id column is left to the database and
            // whatever EndInsert returns becomes the returned id; on every other path, EndInsert's
            // result is discarded.
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Access || this.DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                id = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return id;
        }

        /// <summary>
        /// 更新记录
        /// </summary>
        /// <param name="posPanDianDetailEntity">实体</param>
        /// <returns>影响的记录数</returns>
        public int UpdateEntity(PosPanDianDetailEntity posPanDianDetailEntity)
        {
            // Updates use a plain builder, so Identity and ReturnId have no effect here.
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // All SetEntity columns are written from the entity, including MainID and the amount
            // columns, so fields left unset overwrite the stored values; for partial edits, load
            // the row with GetEntity first.
            SetEntity(sqlBuilder, posPanDianDetailEntity);
            // Only the modified columns are stamped; the created columns keep their insert values.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(PosPanDianDetailEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(PosPanDianDetailEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(PosPanDianDetailEntity.FieldModifiedOn);
            // The UPDATE matches on the integer Id alone, so an Id not in the table changes no
            // row.
            sqlBuilder.SetWhere(PosPanDianDetailEntity.FieldId, posPanDianDetailEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// 把实体类的东西附加到Sql语句上
        /// </summary>
        /// <param name="sqlBuilder">Sql语句</param>
        /// <param name="posPanDianDetailEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, PosPanDianDetailEntity posPanDianDetailEntity)
        {

            // Neither Id nor the audit columns appear here, so AddEntity and UpdateEntity each
            // handle those themselves.
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldCode, posPanDianDetailEntity.Code);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldName, posPanDianDetailEntity.Name);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldOperator, posPanDianDetailEntity.Operator);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldOperateDT, posPanDianDetailEntity.OperateDT);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldAuditState, posPanDianDetailEntity.AuditState);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldAuditUser, posPanDianDetailEntity.AuditUser);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldEnabled, posPanDianDetailEntity.Enabled);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldDeletionStateCode, posPanDianDetailEntity.DeletionStateCode);
            // SortCode is written on update as well, and unlike AddEntity, UpdateEntity does not
            // replace a null or 0 value.
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldSortCode, posPanDianDetailEntity.SortCode);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldMainID, posPanDianDetailEntity.MainID);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldKindno, posPanDianDetailEntity.Kindno);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldKindnm, posPanDianDetailEntity.Kindnm);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldStockmount, posPanDianDetailEntity.Stockmount);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldCounAmount, posPanDianDetailEntity.CounAmount);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldAmount, posPanDianDetailEntity.Amount);
            sqlBuilder.SetValue(PosPanDianDetailEntity.FieldDescription, posPanDianDetailEntity.Description);
        }

        /// <summary>
        /// 根据Id，删除一条记录
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>影响的行数</returns>
        public int Delete(int id)
        {
            // Targets the row by its integer Id through the base Delete.
            return base.Delete(new KeyValuePair<string, object>(PosPanDianDetailEntity.FieldId, id));
        }

        #region public string GetUpdateLog(PosPanDianDetailEntity newEntity) 获取 修改日志字符串
        /// <summary>
        /// 获取 修改日志字符串
        /// </summary>
        /// <param name="newEntity">修改后实体</param>
        /// <returns></returns>
        public string GetUpdateLog(PosPanDianDetailEntity newEntity)
        {
            // The Id goes through ToString and back through int.Parse in GetEntity(string), so an
            // entity without an Id fails here before any comparison.
            PosPanDianDetailEntity historyEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder stringBuilder = new StringBuilder();
            // A subclass instance has a different runtime type from the loaded entity, and then
            // the log stays empty.
            if (historyEntity.GetType() == newEntity.GetType())
            {
                if (!historyEntity.Equals(newEntity))
                {
                    // Every public property is compared, including Id, the audit fields and the
                    // amount columns, with the BuildUpdateLog output appended in the order
                    // GetProperties returns them.
                    PropertyInfo[] p = typeof(PosPanDianDetailEntity).GetProperties();
                    for (int i = 0; i < p.Length; i++)
                    {
                        object oldObject = p[i].GetValue(historyEntity, null);
                        object newObject = p[i].GetValue(newEntity, null);
                        stringBuilder.Append(BuildUpdateLog(p[i].Name, newEntity.GetPropertyName(p[i].Name), oldObject, newObject));
                    }
                }
            }
            return stringBuilder.ToString();
        }
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter) 获取 修改日志字符串
        /// <summary>
        /// 获取 修改日志字符串
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameter">最新的属性和参数</param>
        /// <returns>修改日志内容</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            PosPanDianDetailEntity entity = new PosPanDianDetailEntity();
            // id is passed to the base GetProperty as a string, unparsed, and only the named
            // column is read; the new entity is used only to map the key to its display name.
            var oldValue = GetProperty(id, parameter.Key);
            var newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) 获取 修改日志字符串
        /// <summary>
        /// 获取 修改日志字符串
        /// </summary>
        /// <param name="id">主键</param>
        /// <param name="parameters">最新的属性和参数</param>
        /// <returns>修改日志内容</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // id goes through int.Parse, and each parameter.Key must name an entity property; an
            // unknown key gives a null PropertyInfo, and GetValue then throws a
            // NullReferenceException.
            PosPanDianDetailEntity entity = GetEntity(id);
            StringBuilder stringBuilder = new StringBuilder();
            foreach (var parameter in parameters)
            {
                var oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
                var newValue = parameter.Value;
                stringBuilder.Append(BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            // An empty parameters list returns an empty string, although the row is still loaded.
            return stringBuilder.ToString();
        }
        #endregion
    }
}
