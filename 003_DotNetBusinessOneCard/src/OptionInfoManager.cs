/*
 * Creates, reads, updates, deletes and logs changes to option rows, which hold name, value, type,
 * parent and level columns, on top of BaseManager's table, key and database-helper settings.
 * AddEntity and UpdateEntity both build their statements with SQLBuilder and share SetEntity for
 * the option columns. They then add audit user fields and timestamps taken from the database. How
 * the key is filled on insert, and what the insert returns, depends on the Identity and ReturnId
 * flags held by the instance and on the database type. Reads filter a DataTable on one column and
 * turn it into an entity, and the GetUpdateLog overloads pair old and new values and join what
 * BuildUpdateLog returns.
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
    /// 系统配置 manager
    /// </summary>
    public class OptionInfoManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// OptionInfoManager
        /// </summary>
        public OptionInfoManager()
        {
            // Sets the table name and the "Id" key column but not Identity, so AddEntity uses
            // whatever Identity BaseManager already holds unless the three-argument Add sets it.
            base.CurrentTableName = OptionInfoEntity.TableName;
            base.PrimaryKey = "Id";
        }
        /// <summary>
        /// OptionInfoManager
        /// </summary>
        /// <param name="tableName">tableName</param>
        public OptionInfoManager(string tableName)
        {
            // Sets only the table name; unlike the parameterless constructor, it leaves PrimaryKey
            // at whatever BaseManager holds.
            base.CurrentTableName = tableName;
        }
        /// <summary>
        /// OptionInfoManager
        /// </summary>
        /// <param name="dbHelper">DbHelper</param>
        public OptionInfoManager(IDbHelper dbHelper) : this()
        {
            // Runs the parameterless constructor first, then attaches the database helper that
            // every query below uses.
            base.DbHelper = dbHelper;
        }
        /// <summary>
        /// OptionInfoManager
        /// </summary>
        /// <param name="userInfo">用户信息</param>
        public OptionInfoManager(BaseUserInfo userInfo) :
            this()
        {
            // The user given here supplies the create and modify user columns in AddEntity and
            // UpdateEntity.
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// OptionInfoManager
        /// </summary>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="userInfo">用户信息</param>
        public OptionInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }
        /// <summary>
        /// OptionInfoManager
        /// </summary>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="tableName">表名</param>
        public OptionInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so it replaces the table name they set.
            base.CurrentTableName = tableName;
        }
        /// <summary>
        /// OptionInfoManager
        /// </summary>
        /// <param name="dbHelper">DbHelper</param>
        /// <param name="userInfo">用户信息</param>
        /// <param name="dtOptionInfo">系统配置表</param>
        public OptionInfoManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Keeps the configuration table in the base field dtOptionInfo.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        /// 增加配置项
        /// </summary>
        /// <param name="optionInfoEntity"></param>
        /// <returns></returns>
        public string Add(OptionInfoEntity optionInfoEntity)
        {
            return AddEntity(optionInfoEntity);
        }

        /// <summary>
        /// 增加配置项
        /// </summary>
        /// <param name="optionInfoEntity"></param>
        /// <param name="identity"></param>
        /// <param name="returnId"></param>
        /// <returns></returns>
        public string Add(OptionInfoEntity optionInfoEntity, bool identity, bool returnId)
        {
            // Stored on the instance, so these flags stay in force for later Add calls on the same
            // manager.
            this.Identity = identity;
            this.ReturnId = returnId;
            return AddEntity(optionInfoEntity);
        }

        /// <summary>
        /// 更新信息
        /// </summary>
        /// <param name="optionInfoEntity"></param>
        /// <returns></returns>
        public int Update(OptionInfoEntity optionInfoEntity)
        {
            return UpdateEntity(optionInfoEntity);
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OptionInfoEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text before the query runs.
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 获取实体
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public OptionInfoEntity GetEntity(int id)
        {
            // Loads by the Id column and hands the DataTable to the entity constructor to populate
            // it.
            OptionInfoEntity optionInfoEntity = new OptionInfoEntity(GetDataTable(new KeyValuePair<string, object>(OptionInfoEntity.FieldId, id)));
            return optionInfoEntity;
        }

        /// <summary>
        /// 按编号获取实体
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public OptionInfoEntity GetEntityByCode(string code)
        {
            // Looks up by the Code column instead of Id, through the same DataTable-to-entity
            // path.
            OptionInfoEntity optionInfoEntity = new OptionInfoEntity(GetDataTable(new KeyValuePair<string, object>(OptionInfoEntity.FieldCode, code)));
            return optionInfoEntity;
        }

        /// <summary>
        /// 增加
        /// </summary>
        /// <param name="optionInfoEntity"></param>
        /// <returns></returns>
        public string AddEntity(OptionInfoEntity optionInfoEntity)
        {
            // Filled only by the Oracle/Kdbndp prefetch below or by EndInsert on SqlServer/MySql;
            // in every other case the method returns an empty string.
            string returnValue = string.Empty;
            // Zero and null both mean no sort order was given, so a fresh value is taken from the
            // table's sequence.
            if (optionInfoEntity.SortCode == null || optionInfoEntity.SortCode == 0)
            {
                optionInfoEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, OptionInfoEntity.FieldId);
            // Without Identity, the caller supplies the key, which is written unchanged from the
            // entity.
            if (Identity == false)
            {
                sqlBuilder.SetValue(OptionInfoEntity.FieldId, optionInfoEntity.Id);
            }
            else
            {
                // Identity without ReturnId on Oracle or Kdbndp lets the database fill Id from a
                // sequence named SEQ_ plus the upper-cased table name; for example, a table named
                // OptionInfo gives SEQ_OPTIONINFO.NEXTVAL on Oracle.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Kdbndp))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(OptionInfoEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Kdbndp)
                    {
                        sqlBuilder.SetFormula(OptionInfoEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // With ReturnId on Oracle or Kdbndp, the id is fetched before the insert so it
                    // can be reported back; SqlServer and MySql leave Id out and get it from
                    // EndInsert instead.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Kdbndp))
                    {
                        // A preset Id is kept, and returnValue then stays empty. A null Id takes
                        // the next sequence value, which must parse as an int and also becomes the
                        // method's return value.
                        if (optionInfoEntity.Id == null)
                        {
                            if (String.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager manager = new BaseSequenceManager(DbHelper, Identity);
                                returnValue = manager.GetSequence(CurrentTableName);
                            }
                            optionInfoEntity.Id = int.Parse(returnValue);
                        }
                        sqlBuilder.SetValue(OptionInfoEntity.FieldId, optionInfoEntity.Id);
                    }
                }
            }

            // The option columns are added after the key handling and are shared with UpdateEntity
            // through SetEntity.
            SetEntity(sqlBuilder, optionInfoEntity);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(OptionInfoEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(OptionInfoEntity.FieldCreateBy, UserInfo.RealName);
            }

            // Creation and modification times use the database's current time and are set even
            // when no user is attached.
            sqlBuilder.SetDBNow(OptionInfoEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(OptionInfoEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(OptionInfoEntity.FieldModifiedBy, UserInfo.RealName);
            }

            sqlBuilder.SetDBNow(OptionInfoEntity.FieldModifiedOn);
            // Only this combination uses the EndInsert result; other database types with Identity
            // and no prefetch end with an empty return value.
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
        /// <param name="optionInfoEntity"></param>
        /// <returns></returns>
        public int UpdateEntity(OptionInfoEntity optionInfoEntity)
        {
            // A plain builder is enough for an update because no key is generated.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // All columns from SetEntity go into the update with the entity's current values, so a
            // sparsely filled entity sends empty values for the rest.
            SetEntity(sqlBuilder, optionInfoEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(OptionInfoEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(OptionInfoEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // Creation columns stay untouched; only the modifier and time change, and the row is
            // chosen by Id.
            sqlBuilder.SetDBNow(OptionInfoEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(OptionInfoEntity.FieldId, optionInfoEntity.Id);
            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Holds the single list of option columns used by both insert and update; the key and
        /// audit columns are handled by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, OptionInfoEntity optionInfoEntity)
        {
            sqlBuilder.SetValue(OptionInfoEntity.FieldCode, optionInfoEntity.Code);

            sqlBuilder.SetValue(OptionInfoEntity.FieldOptionName, optionInfoEntity.OptionName);

            sqlBuilder.SetValue(OptionInfoEntity.FieldOptionValue, optionInfoEntity.OptionValue);

            sqlBuilder.SetValue(OptionInfoEntity.FieldOptionType, optionInfoEntity.OptionType);

            sqlBuilder.SetValue(OptionInfoEntity.FieldParentId, optionInfoEntity.ParentId);

            sqlBuilder.SetValue(OptionInfoEntity.FieldSystem, optionInfoEntity.System);

            sqlBuilder.SetValue(OptionInfoEntity.FieldLevelNum, optionInfoEntity.LevelNum);

            sqlBuilder.SetValue(OptionInfoEntity.FieldLevelCount, optionInfoEntity.LevelCount);

            sqlBuilder.SetValue(OptionInfoEntity.FieldSortCode, optionInfoEntity.SortCode);

            sqlBuilder.SetValue(OptionInfoEntity.FieldDeletionStateCode, optionInfoEntity.DeletionStateCode);

            sqlBuilder.SetValue(OptionInfoEntity.FieldEnabled, optionInfoEntity.Enabled);

            sqlBuilder.SetValue(OptionInfoEntity.FieldDescription, optionInfoEntity.Description);
        }

        /// <summary>
        /// 删除
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Removes the rows whose Id matches, through the base Delete, and returns its result.
            return Delete(new KeyValuePair<string, object>(OptionInfoEntity.FieldId, id));
        }

        /// <summary>
        /// 获取更改记录
        /// </summary>
        /// <param name="newEntity">新的实体</param>
        /// <returns>复杂Json</returns>
        public string GetUpdateLog(OptionInfoEntity newEntity)
        {
            // newEntity.Id must have a value: an empty nullable Id turns into an empty string,
            // which int.Parse rejects.
            OptionInfoEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder strLog = new StringBuilder();
            // Entries are produced only when the runtime types match and Equals reports that the
            // entities differ; otherwise an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                //完整实体日志抽象演示代码，实体根据情况使用此代码

                //判断是否相同类型的实体，如果不是使用最外层的方式

                PropertyInfo[] oldPropertys = typeof(OptionInfoEntity).GetProperties();
                // Each public property, audit fields included, yields one BuildUpdateLog fragment,
                // appended in the order GetProperties gives, which .NET does not guarantee.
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
            // Used only for its display-name lookup; the stored value for the single key comes
            // from GetProperty by id.
            OptionInfoEntity oldEntity = new OptionInfoEntity();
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
            // The stored entity is loaded once and serves every key.
            OptionInfoEntity oldEntity = GetEntity(id);
            StringBuilder strLog = new StringBuilder();
            // Keys are matched to property names by reflection, case included; an unknown key
            // makes GetProperty return null, and the GetValue call then throws.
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
