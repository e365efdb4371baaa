/*
 * Reads and writes rows of one table that link an Equipid, a DownType, an IsDown flag, a Trytimes
 * count, a Cardno and related ids, keyed by an int? Id. Constructors fix the table name and "Id"
 * key, and optionally attach a database helper, the acting user and an option table. AddEntity
 * picks how the key is produced from Identity, ReturnId and the helper's database type, then
 * shares the SetEntity column list and audit stamping with UpdateEntity. The GetUpdateLog
 * overloads compare stored values with new ones through BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// POS消费机参数
    /// </summary>
    public class tPosDownTaskManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Default setup that the other constructors reach through this(); Identity starts from the
        /// entity's keyIsIdentity flag and decides the key path in AddEntity.
        /// </summary>
        public tPosDownTaskManager()
        {
            this.CurrentTableName = tPosDownTaskEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tPosDownTaskEntity.keyIsIdentity;
        }
        public tPosDownTaskManager(string tableName)
        {
            // Same setup for another table with the same columns; this constructor leaves DbHelper
            // and UserInfo unset.
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tPosDownTaskEntity.keyIsIdentity;
        }
        public tPosDownTaskManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public tPosDownTaskManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public tPosDownTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        public tPosDownTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        public tPosDownTaskManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored on the base class; no method in this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        ///  新增加一个实体
        /// </summary>
        /// <param name="tPosDownTaskEntity">实体</param>
        public string Add(tPosDownTaskEntity tPosDownTaskEntity)
        {
            return this.AddEntity(tPosDownTaskEntity);
        }

        /// <summary>
        ///  新增加一个实体
        /// </summary>
        /// <param name="tPosDownTaskEntity">实体</param>
        /// <param name="identity">是否自增,默认是</param>
        /// <param name="returnId">是否返回ID，默认不返回</param>
        public string Add(tPosDownTaskEntity tPosDownTaskEntity, bool identity, bool returnId)
        {
            // AddEntity reads these flags as set, so they choose the key path and stay in effect
            // for later calls on this manager.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tPosDownTaskEntity);
        }

        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="tPosDownTaskEntity">实体</param>
        public int Update(tPosDownTaskEntity tPosDownTaskEntity)
        {
            return this.UpdateEntity(tPosDownTaskEntity);
        }

        /// <summary>
        /// 获取一个实体
        /// </summary>
        /// <param name="id">主键</param>
        public tPosDownTaskEntity GetEntity(string id)
        {
            // The key text is parsed as an int: non-numeric text throws FormatException and null
            // throws ArgumentNullException.
            return GetEntity(int.Parse(id));
        }
        /// <summary>
        /// 获取一个实体
        /// </summary>
        /// <param name="id">主键</param>
        public tPosDownTaskEntity GetEntity(int id)
        {
            tPosDownTaskEntity tPosDownTaskEntity = new tPosDownTaskEntity(this.GetDataTable(new KeyValuePair<string, object>(tPosDownTaskEntity.FieldId, id)));
            return tPosDownTaskEntity;
        }
        /// <summary>
        /// 按编号获取一个实体
        /// </summary>
        /// <param name="code">编号</param>
        public tPosDownTaskEntity GetEntityByCode(string code)
        {
            tPosDownTaskEntity tPosDownTaskEntity = new tPosDownTaskEntity(this.GetDataTable(new KeyValuePair<string, object>(tPosDownTaskEntity.FieldCode, code)));
            return tPosDownTaskEntity;
        }

        /// <summary>
        ///  新增加一个实体
        /// </summary>
        /// <param name="tPosDownTaskEntity">实体</param>
        public string AddEntity(tPosDownTaskEntity tPosDownTaskEntity)
        {
            // Stays empty unless a sequence value or the MySQL/SQLite insert result is stored in
            // it, so several paths return an empty string even though a row was inserted.
            string id = string.Empty;
            // 如果自动编码,则获取下一个编码,并且判断是否重复
            if (!tPosDownTaskEntity.SortCode.HasValue || tPosDownTaskEntity.SortCode == 0)
            {
                // A missing or zero SortCode is replaced with the next sequence value for the
                // current table name; a non-zero value is kept.
                tPosDownTaskEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            var q = new SQLBuilder(DbHelper, Identity, ReturnId);
            q.BeginInsert(this.CurrentTableName, tPosDownTaskEntity.FieldId);
            if (!Identity)
            {
                // Without identity, the caller's Id is written as given and the method returns an
                // empty string, so the caller keeps the Id it set.
                q.SetValue(tPosDownTaskEntity.FieldId, tPosDownTaskEntity.Id);
            }
            else
            {
                // Identity without ReturnId on Oracle or Dm takes the key from a sequence named
                // after the upper-cased table. For a table "abc" that is SEQ_ABC.NEXTVAL on Oracle
                // and NEXT VALUE FOR SEQ_ABC on Dm; the new key is not read back.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        q.SetFormula(tPosDownTaskEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        q.SetFormula(tPosDownTaskEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Identity with ReturnId on Oracle or Dm fetches the next number from
                    // BaseSequenceManager before the insert. It is parsed to int, set on the
                    // entity and written to the key column, and its text is returned. id is still
                    // empty here, so the inner check always passes. If the entity already has an
                    // Id, that Id is written and the method returns an empty string. With Identity
                    // on other database types, no key is written and the database fills it.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        if (!tPosDownTaskEntity.Id.HasValue)
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                id = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tPosDownTaskEntity.Id = int.Parse(id);
                        }
                        q.SetValue(tPosDownTaskEntity.FieldId, tPosDownTaskEntity.Id);
                    }
                }
            }
            // SetDBNow fills CreateOn and ModifiedOn from the database clock even without a
            // UserInfo; the user id and name columns are written only when a user is set.
            this.SetEntity(q, tPosDownTaskEntity);
            if (this.UserInfo != null)
            {
                q.SetValue(tPosDownTaskEntity.FieldCreateUserId, this.UserInfo.Id);
                q.SetValue(tPosDownTaskEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            q.SetDBNow(tPosDownTaskEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                q.SetValue(tPosDownTaskEntity.FieldModifiedUserId, this.UserInfo.Id);
                q.SetValue(tPosDownTaskEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            q.SetDBNow(tPosDownTaskEntity.FieldModifiedOn);
            // With Identity on MySQL or SQLite, the value EndInsert returns becomes the result; on
            // every other path that value is dropped.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.SQLite))
            {
                id = q.EndInsert().ToString();
            }
            else
            {
                q.EndInsert();
            }
            return id;
        }
        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="tPosDownTaskEntity">实体</param>
        public int UpdateEntity(tPosDownTaskEntity tPosDownTaskEntity)
        {
            // Writes the SetEntity columns plus the modified-by fields and leaves the create
            // fields untouched. Rows are matched on entity.Id, and the method returns the number
            // EndUpdate gives back.
            var q = new SQLBuilder(DbHelper);
            q.BeginUpdate(this.CurrentTableName);
            this.SetEntity(q, tPosDownTaskEntity);
            if (this.UserInfo != null)
            {
                q.SetValue(tPosDownTaskEntity.FieldModifiedUserId, this.UserInfo.Id);
                q.SetValue(tPosDownTaskEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            q.SetDBNow(tPosDownTaskEntity.FieldModifiedOn);
            q.SetWhere(tPosDownTaskEntity.FieldId, tPosDownTaskEntity.Id);
            return q.EndUpdate();
        }

        /// <summary>
        /// One column list of fourteen fields shared by insert and update, so a new column must be
        /// added here for both to save it. The key and audit columns are set by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tPosDownTaskEntity tPosDownTaskEntity)
        {
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldCode, tPosDownTaskEntity.Code);
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldName, tPosDownTaskEntity.Name);
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldEquipid, tPosDownTaskEntity.Equipid);
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldDownType, tPosDownTaskEntity.DownType);
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldIsDown, tPosDownTaskEntity.IsDown);
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldTrytimes, tPosDownTaskEntity.Trytimes);
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldEnabled, tPosDownTaskEntity.Enabled);
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldDeletionStateCode, tPosDownTaskEntity.DeletionStateCode);
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldSortCode, tPosDownTaskEntity.SortCode);
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldDescription, tPosDownTaskEntity.Description);
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldCancel, tPosDownTaskEntity.Cancel);
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldCardno, tPosDownTaskEntity.Cardno);
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldTequipdetailID, tPosDownTaskEntity.TequipdetailID);
            sqlBuilder.SetValue(tPosDownTaskEntity.FieldMainID, tPosDownTaskEntity.MainID);
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="id">实体ID</param>
        /// <returns></returns>
        public int Delete(int id)
        {
            // Removes rows whose Id column equals the given int, through the base Delete with a
            // single key-value filter.
            return Delete(new KeyValuePair<string, object>(tPosDownTaskEntity.FieldId, id));
        }


        /// <summary>
        /// 获取修改日志记录
        /// </summary>
        /// <param name="newEntity">更新实体</param>
        /// <returns></returns>
        public string GetUpdateLog(tPosDownTaskEntity newEntity)
        {
            // Id is int?; when it has no value, ToString gives "", which int.Parse in
            // GetEntity(string) rejects with FormatException. newEntity.Id must therefore be set.
            tPosDownTaskEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strUpdateLog = new StringBuilder();
            //先判断是否为同一类型
            if (oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    //将实体属性循环比较,然后拼接日志内容
                    PropertyInfo[] properties = typeof(tPosDownTaskEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object oldValue = properties[i].GetValue(oldEntity, null);
                        object newValue = properties[i].GetValue(newEntity, null);
                        strUpdateLog.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                    }
                }
            }
            return strUpdateLog.ToString();
        }
        /// <summary>
        /// 获取修改日志记录
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameter">要更新的字段和值</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // This instance is used only so GetPropertyName can turn the key into a display name;
            // the old value comes from the base GetProperty for that id and column.
            tPosDownTaskEntity oldEntity = new tPosDownTaskEntity();
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }
        /// <summary>
        /// 获取修改日志记录
        /// </summary>
        /// <param name="id"></param>
        /// <param name="parameters">要更新的字段和值</param>
        /// <returns></returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The id text goes through int.Parse in GetEntity, and each key must be an exact
            // property name; otherwise GetProperty returns null and GetValue throws
            // NullReferenceException.
            tPosDownTaskEntity oldEntity = this.GetEntity(id);
            StringBuilder strUpdateLog = new StringBuilder();

            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                strUpdateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return strUpdateLog.ToString();
        }

    }
}
