/*
 * Reads and writes rows of the table named by CurrentTableName, which is PreCardEntity.TableName
 * unless a constructor overrides it. Each public add, update, get or delete call turns a
 * PreCardEntity into a SQLBuilder insert or update, or into a key/value filter for the inherited
 * query and delete helpers. AddEntity and UpdateEntity both call SetEntity for the business
 * columns and add their own key and audit columns. The Identity and ReturnId flags live on the
 * instance and control how AddEntity fills and returns the key. The GetUpdateLog overloads pair
 * stored values with new ones and pass each pair to BuildUpdateLog to build a change text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ServiceModel;
using System.Text;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 预消费制卡信息记录表
    /// </summary>
    public partial class PreCardManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Every constructor except the tableName-only one chains back here. Those constructors
        /// therefore start with PreCardEntity.TableName and PrimaryKey "Id" before applying their
        /// own settings.
        /// </summary>
        public PreCardManager()
        {
            CurrentTableName = PreCardEntity.TableName;
            PrimaryKey = "Id";
        }

        /// <summary>
        /// This constructor does not chain to the parameterless one. PrimaryKey keeps whatever the
        /// base class gives it, and DbHelper and UserInfo stay unset.
        /// </summary>
        public PreCardManager(string tableName)
        {
            CurrentTableName = tableName;
        }

        public PreCardManager(IDbHelper dbHelper)
            : this()
        {
            DbHelper = dbHelper;
        }

        public PreCardManager(BaseUserInfo userInfo)
            : this()
        {
            UserInfo = userInfo;
        }

        public PreCardManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        public PreCardManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // This runs after the whole constructor chain, so the given name replaces
            // PreCardEntity.TableName while PrimaryKey stays "Id".
            CurrentTableName = tableName;
        }

        public PreCardManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region 添加
        public string Add(PreCardEntity preCardEntity)
        {
            // Uses whatever Identity and ReturnId the instance already holds, including values
            // left behind by an earlier call to the three-argument Add.
            return AddEntity(preCardEntity);
        }

        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="preCardEntity">实体</param>
        /// <param name="identity">主键是否递增:True:Oracle非SEQ_方式以外的所有情况（即使用SQLSERVER的自增标识列、Access的自动编号列和Oracle的程序自增 ）；False:其他情况（主键由数据库更新或者其他程序赋值的情况）</param>
        /// <param name="returnId">True:返回主键值;False:返回记录数（RecordCount=1）</param>
        /// <returns>主键值/记录数</returns>
        public string Add(PreCardEntity preCardEntity, bool identity, bool returnId)
        {
            // These flags are stored on the manager, not passed per call. They stay in force for
            // every later Add on the same instance.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(preCardEntity);
        }
        #endregion

        #region 修改
        public int Update(PreCardEntity preCardEntity)
        {
            return UpdateEntity(preCardEntity);
        }
        #endregion

        #region 查询单条数据实体
        /// <summary>
        /// 查询单条数据实体
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>单条数据实体</returns>
        public PreCardEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text, so the id must be plain integer text
            // such as "42".
            return GetEntity(int.Parse(id));
        }

        /// <summary>
        /// 查询单条数据实体
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>单条数据实体</returns>
        public PreCardEntity GetEntity(int id)
        {
            // Filters the inherited GetDataTable on the Id column and hands the resulting table to
            // the PreCardEntity constructor.
            PreCardEntity preCardEntity = new PreCardEntity(GetDataTable(new KeyValuePair<string, object>(PreCardEntity.FieldId, id)));
            return preCardEntity;
        }

        /// <summary>
        /// 查询单条数据实体
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>单条数据实体</returns>
        public PreCardEntity GetEntityByCode(string code)
        {
            // Code is not the key, so this filter may match several rows. The whole table is
            // passed to the entity constructor, which decides which row it reads.
            PreCardEntity preCardEntity = new PreCardEntity(GetDataTable(new KeyValuePair<string, object>(PreCardEntity.FieldCode, code)));
            return preCardEntity;
        }
        #endregion

        #region 添加实体
        /// <summary>
        /// 添加实体
        /// </summary>
        /// <param name="preCardEntity">实体</param>
        /// <returns>主键值/记录数</returns>
        public string AddEntity(PreCardEntity preCardEntity)
        {
            string returnValue = string.Empty;

            // Zero counts as unset, just like null. For example, SortCode 0 is replaced by the
            // next BaseClass.GetSequence value for the table, while SortCode 5 is kept.
            if (preCardEntity.SortCode == null || preCardEntity.SortCode == 0)
            {
                preCardEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            // The builder receives both flags, and BeginInsert is told which column is the key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, PreCardEntity.FieldId);

            if (!Identity)
            {
                // With Identity false the caller owns the key, and the entity's Id is inserted
                // exactly as given.
                sqlBuilder.SetValue(PreCardEntity.FieldId, preCardEntity.Id);
            }
            else
            {
                // This branch covers Identity true, ReturnId false, on Oracle or Dm. The database
                // draws the key from a sequence named SEQ_ plus the upper-cased table name. No key
                // is read back, so returnValue stays empty.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    // Oracle非SEQ_方式以外的所有情况（使用SQLSERVER的自增标识列、Access的自动编号列和Oracle的程序自增）
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        // For example, a table named card_x yields the expression
                        // "SEQ_CARD_X.NEXTVAL " with a trailing space.
                        sqlBuilder.SetFormula(PreCardEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        // Dm uses the NEXT VALUE FOR syntax over the same SEQ_ sequence name.
                        sqlBuilder.SetFormula(PreCardEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Identity is already true here. On Oracle or Dm this means ReturnId is true,
                    // so the key is drawn in code before the insert. On any other database type no
                    // Id column is set, and the key is left to the database.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        // Oracle的程序赋值方式
                        if (preCardEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(returnValue))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                returnValue = sequenceManager.GetSequence(CurrentTableName);
                            }
                            // int.Parse throws if the sequence manager hands back non-numeric
                            // text. The parsed value also stays in returnValue and becomes the
                            // method's result.
                            preCardEntity.Id = int.Parse(returnValue);
                        }
                        // The Id is written explicitly whether it was drawn above or preset by the
                        // caller. Only a freshly drawn Id is also returned; a preset one leaves
                        // returnValue empty.
                        sqlBuilder.SetValue(PreCardEntity.FieldId, preCardEntity.Id);
                    }
                }
            }

            // SetEntity adds the business columns it shares with UpdateEntity. The key and the
            // create columns are handled only in this method.
            SetEntity(sqlBuilder, preCardEntity);

            // Without UserInfo the user id and name columns are left out of the insert, but
            // CreateOn and ModifiedOn are still stamped by SetDBNow.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(PreCardEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(PreCardEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(PreCardEntity.FieldCreateOn);
            // A new row carries the same user in its create and modify columns.
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(PreCardEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(PreCardEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(PreCardEntity.FieldModifiedOn);

            // Only SQL Server and MySql with Identity take their result from EndInsert. Oracle or
            // Dm return the sequence number drawn above, but only when ReturnId is true and Id was
            // null. Every other case returns an empty string and discards EndInsert's result.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                // SQLSERVER的自增标识列、Access的自动编号列和MySql的自增要求
                returnValue = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return returnValue;
        }
        #endregion

        #region 更新实体
        /// <summary>
        /// 更新实体对象
        /// </summary>
        /// <param name="preCardEntity">实体类</param>
        /// <returns>影响的记录数</returns>
        public int UpdateEntity(PreCardEntity preCardEntity)
        {
            // The builder is created without the Identity and ReturnId flags, because an update
            // never assigns a key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
            // Every column SetEntity lists goes to SetValue from the entity's current values,
            // including fields the caller never set.
            SetEntity(sqlBuilder, preCardEntity);

            if (UserInfo != null)
            {
                sqlBuilder.SetValue(PreCardEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(PreCardEntity.FieldModifiedBy, UserInfo.RealName);
            }
            // The create columns are not touched here; only the modify user and time change.
            sqlBuilder.SetDBNow(PreCardEntity.FieldModifiedOn);
            // The update targets only the row whose Id equals the entity's Id. The method returns
            // whatever EndUpdate reports.
            sqlBuilder.SetWhere(PreCardEntity.FieldId, preCardEntity.Id);

            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region 设置实体
        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL参数</param>
        /// <param name="preCardEntity">实体</param>
        private void SetEntity(SQLBuilder sqlBuilder, PreCardEntity preCardEntity)
        {
            // Lists the business columns shared by insert and update; Id and the audit columns are
            // left to the callers. A new table column is saved only if it is added to this method.
            sqlBuilder.SetValue(PreCardEntity.FieldCode, preCardEntity.Code);
            sqlBuilder.SetValue(PreCardEntity.FieldName, preCardEntity.Name);
            sqlBuilder.SetValue(PreCardEntity.FieldCardno, preCardEntity.Cardno);
            sqlBuilder.SetValue(PreCardEntity.FieldPeople_id, preCardEntity.People_id);
            sqlBuilder.SetValue(PreCardEntity.FieldCipher, preCardEntity.Cipher);
            sqlBuilder.SetValue(PreCardEntity.FieldMakedate, preCardEntity.Makedate);
            sqlBuilder.SetValue(PreCardEntity.FieldStarttime, preCardEntity.Starttime);
            sqlBuilder.SetValue(PreCardEntity.FieldEndtime, preCardEntity.Endtime);
            sqlBuilder.SetValue(PreCardEntity.FieldKind_no, preCardEntity.Kind_no);
            sqlBuilder.SetValue(PreCardEntity.FieldAllowtimes, preCardEntity.Allowtimes);
            sqlBuilder.SetValue(PreCardEntity.FieldCondition, preCardEntity.Condition);
            sqlBuilder.SetValue(PreCardEntity.FieldMakeuser, preCardEntity.Makeuser);
            sqlBuilder.SetValue(PreCardEntity.FieldSaletimes, preCardEntity.Saletimes);
            sqlBuilder.SetValue(PreCardEntity.FieldPrice, preCardEntity.Price);
            sqlBuilder.SetValue(PreCardEntity.FieldRec_money, preCardEntity.Rec_money);
            sqlBuilder.SetValue(PreCardEntity.FieldOrgprice, preCardEntity.Orgprice);
            sqlBuilder.SetValue(PreCardEntity.FieldWill_money, preCardEntity.Will_money);
            sqlBuilder.SetValue(PreCardEntity.FieldPremakedate, preCardEntity.Premakedate);
            sqlBuilder.SetValue(PreCardEntity.FieldLostdate, preCardEntity.Lostdate);
            sqlBuilder.SetValue(PreCardEntity.FieldOrderno, preCardEntity.Orderno);
            sqlBuilder.SetValue(PreCardEntity.FieldLevelStatus, preCardEntity.LevelStatus);
            sqlBuilder.SetValue(PreCardEntity.FieldLevelUser1, preCardEntity.LevelUser1);
            sqlBuilder.SetValue(PreCardEntity.FieldLeveldate1, preCardEntity.Leveldate1);
            // SortCode is written on update as well. Unlike AddEntity, an update does not replace
            // a zero SortCode with a sequence value.
            sqlBuilder.SetValue(PreCardEntity.FieldSortCode, preCardEntity.SortCode);
            sqlBuilder.SetValue(PreCardEntity.FieldDeletionStateCode, preCardEntity.DeletionStateCode);
            sqlBuilder.SetValue(PreCardEntity.FieldEnabled, preCardEntity.Enabled);
            sqlBuilder.SetValue(PreCardEntity.FieldDescription, preCardEntity.Description);
        }
        #endregion

        #region 删除数据
        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="id">编号</param>
        /// <returns>影响的记录数</returns>
        public int Delete(int id)
        {
            // Delegates to the inherited Delete with a filter on the Id column.
            return Delete(new KeyValuePair<string, object>(PreCardEntity.FieldId, id));
        }
        #endregion

        #region 修改日志记录
        /// <summary>
        /// 修改日志记录
        /// </summary>
        /// <param name="newEntity">对象</param>
        /// <returns>修改日志记录</returns>
        /// <remarks>使用SetEnabledLog前，一定要设置当前表名及当前表主键的名称：CurrentTableName和PrimaryKey</remarks>
        public string GetUpdateLog(PreCardEntity newEntity)
        {
            // Reloads the stored row through the string GetEntity, so newEntity.Id must hold the
            // key of an existing row.
            PreCardEntity oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder returnValue = new StringBuilder();
            // When the runtime types differ or Equals reports the entities equal, nothing is
            // compared and an empty string is returned.
            if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // 相同类型
                System.Reflection.PropertyInfo[] properties = typeof(PreCardEntity).GetProperties();
                // Every public property is compared in the order GetProperties returns them, and
                // reflection does not promise that order. BuildUpdateLog receives the property
                // name, its display name from GetPropertyName, and the old and new values; the
                // pieces are appended one after another.
                for (int i = 0; i < properties.Length; i++)
                {
                    object oldObject = properties[i].GetValue(oldEntity, null);
                    object newObject = properties[i].GetValue(newEntity, null);
                    returnValue.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldObject, newObject));
                }
            }
            return returnValue.ToString();
        }

        /// <summary>
        /// 修改日志记录
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="parameter">参数</param>
        /// <returns>修改日志记录</returns>
        /// <remarks>使用SetEnabledLog前，一定要设置当前表名及当前表主键的名称：CurrentTableName和PrimaryKey</remarks>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This blank entity only supplies the display name for parameter.Key. The old value
            // comes from the inherited GetProperty for row id.
            PreCardEntity preCardEntity = new PreCardEntity();
            object oldObject = GetProperty(id, parameter.Key);
            object newObject = parameter.Value;
            return BuildUpdateLog(parameter.Key, preCardEntity.GetPropertyName(parameter.Key), oldObject, newObject);
        }

        /// <summary>
        /// 修改日志记录
        /// </summary>
        /// <param name="id">编号</param>
        /// <param name="parameters">参数列表</param>
        /// <returns>修改日志记录</returns>
        /// <remarks>使用SetEnabledLog前，一定要设置当前表名及当前表主键的名称：CurrentTableName和PrimaryKey</remarks>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The row is loaded once, and every pair is compared against that single snapshot.
            PreCardEntity preCardEntity = GetEntity(id);
            StringBuilder returnValue = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // parameter.Key must match a public property name exactly, case included.
                // Otherwise Type.GetProperty returns null and the GetValue call throws
                // NullReferenceException.
                object oldObject = preCardEntity.GetType().GetProperty(parameter.Key).GetValue(preCardEntity, null);
                object newObject = parameter.Value;
                returnValue.Append(BuildUpdateLog(parameter.Key, preCardEntity.GetPropertyName(parameter.Key), oldObject, newObject));
            }

            // An empty parameter list yields an empty string.
            return returnValue.ToString();
        }
        #endregion
    }
}
