/*
 * Reads and writes rows of one table whose columns tie a PlaceID, a SeatTypeID and a Kind_no
 * together, along with name, code, flags, sort code and audit fields. Constructors fix the table
 * name and "Id" key, and optionally attach a database helper, the acting user and an option table.
 * Add and Update hand off to AddEntity and UpdateEntity, which build SQL through SQLBuilder;
 * SetEntity supplies the column list both share, and the manager adds the audit columns. The
 * GetUpdateLog overloads compare stored values with new ones and join the text BuildUpdateLog
 * produces for each field.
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
    /// 配售关系,记录了配售广场、区域与客源种类的优惠关系
    /// </summary>
    public class tPlaceSeatTypeTicketManager : BaseManager, IBaseManager
    {
        /// <summary>
        /// Default setup that the helper, user and option constructors reach through this(): the
        /// table name comes from the entity, the key column is "Id", and Identity starts from the
        /// entity's keyIsIdentity flag.
        /// </summary>
        public tPlaceSeatTypeTicketManager()
        {
            this.CurrentTableName = tPlaceSeatTypeTicketEntity.TableName;
            this.PrimaryKey = "Id";
            this.Identity = tPlaceSeatTypeTicketEntity.keyIsIdentity;
        }
        /// <summary>
        /// Same setup for another table with the same columns; this constructor leaves DbHelper and
        /// UserInfo unset.
        /// </summary>
        public tPlaceSeatTypeTicketManager(string tableName)
        {
            this.CurrentTableName = tableName;
            this.PrimaryKey = "Id";
            this.Identity = tPlaceSeatTypeTicketEntity.keyIsIdentity;
        }
        public tPlaceSeatTypeTicketManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public tPlaceSeatTypeTicketManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public tPlaceSeatTypeTicketManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        public tPlaceSeatTypeTicketManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // this(dbHelper, userInfo) runs first and sets the entity's table name, then this line
            // replaces it.
            this.CurrentTableName = tableName;
        }

        public tPlaceSeatTypeTicketManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored on the base class; no method in this class reads it.
            this.dtOptionInfo = dtOptionInfo;
        }

        /// <summary>
        ///  新增加一个实体
        /// </summary>
        /// <param name="tPlaceSeatTypeTicketEntity">实体</param>
        public string Add(tPlaceSeatTypeTicketEntity tPlaceSeatTypeTicketEntity)
        {
            return this.AddEntity(tPlaceSeatTypeTicketEntity);
        }

        /// <summary>
        ///  新增加一个实体
        /// </summary>
        /// <param name="tPlaceSeatTypeTicketEntity">实体</param>
        /// <param name="identity">是否自增,默认是</param>
        /// <param name="returnId">是否返回ID，默认不返回</param>
        public string Add(tPlaceSeatTypeTicketEntity tPlaceSeatTypeTicketEntity, bool identity, bool returnId)
        {
            // These flags are written onto the manager, so they stay in effect for later calls;
            // AddEntity then sets Identity back to false before it builds the insert.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tPlaceSeatTypeTicketEntity);
        }

        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="tPlaceSeatTypeTicketEntity">实体</param>
        public int Update(tPlaceSeatTypeTicketEntity tPlaceSeatTypeTicketEntity)
        {
            return this.UpdateEntity(tPlaceSeatTypeTicketEntity);
        }

        /// <summary>
        /// 获取一个实体
        /// </summary>
        /// <param name="id">主键</param>
        public tPlaceSeatTypeTicketEntity GetEntity(string id)
        {
            tPlaceSeatTypeTicketEntity tPlaceSeatTypeTicketEntity = new tPlaceSeatTypeTicketEntity(this.GetDataTable(new KeyValuePair<string, object>(tPlaceSeatTypeTicketEntity.FieldId, id)));
            return tPlaceSeatTypeTicketEntity;
        }
        /// <summary>
        /// 按编号获取一个实体
        /// </summary>
        /// <param name="code">编号</param>
        public tPlaceSeatTypeTicketEntity GetEntityByCode(string code)
        {
            tPlaceSeatTypeTicketEntity tPlaceSeatTypeTicketEntity = new tPlaceSeatTypeTicketEntity(this.GetDataTable(new KeyValuePair<string, object>(tPlaceSeatTypeTicketEntity.FieldCode, code)));
            return tPlaceSeatTypeTicketEntity;
        }

        /// <summary>
        ///  新增加一个实体
        /// </summary>
        /// <param name="tPlaceSeatTypeTicketEntity">实体</param>
        public string AddEntity(tPlaceSeatTypeTicketEntity tPlaceSeatTypeTicketEntity)
        {
            // Holds the string returned to the caller: the entity's Id when one is set, otherwise
            // the GUID generated below.
            string id = string.Empty;
            // Identity is forced to false, so the first branch of the key check below runs every
            // time. The key is therefore a string written by this method, and the MySQL/SQLite
            // branch at the end does not run.
            Identity = false;
            // 如果自动编码,则获取下一个编码,并且判断是否重复
            if (!tPlaceSeatTypeTicketEntity.SortCode.HasValue || tPlaceSeatTypeTicketEntity.SortCode == 0)
            {
                // A missing or zero SortCode is replaced with the next sequence value for the
                // current table name; a non-zero value from the caller is kept.
                tPlaceSeatTypeTicketEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            if (tPlaceSeatTypeTicketEntity.Id != null)
            {
                id = tPlaceSeatTypeTicketEntity.Id.ToString();
            }
            var q = new SQLBuilder(DbHelper, Identity, ReturnId);
            q.BeginInsert(this.CurrentTableName, tPlaceSeatTypeTicketEntity.FieldId);
            if (!Identity)
            {
                // A non-empty Id is kept. A null or empty Id gets a new GUID string, which is also
                // written back onto the entity, so the caller's object carries the new key after
                // the call.
                if (string.IsNullOrEmpty(tPlaceSeatTypeTicketEntity.Id))
                {
                    // 注意一下,是字符串类型
                    id = BaseBusinessLogic.NewGuid();
                    tPlaceSeatTypeTicketEntity.Id = id;
                }
                q.SetValue(tPlaceSeatTypeTicketEntity.FieldId, tPlaceSeatTypeTicketEntity.Id);
            }
            else
            {
                // Database-generated key paths; they apply only when Identity is true at this
                // point.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        q.SetFormula(tPlaceSeatTypeTicketEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Dm)
                    {
                        q.SetFormula(tPlaceSeatTypeTicketEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Dm))
                    {
                        if (string.IsNullOrEmpty(tPlaceSeatTypeTicketEntity.Id))
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                BaseSequenceManager baseSequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                id = baseSequenceManager.GetSequence(this.CurrentTableName);
                            }
                            tPlaceSeatTypeTicketEntity.Id = id;
                        }
                        q.SetValue(tPlaceSeatTypeTicketEntity.FieldId, tPlaceSeatTypeTicketEntity.Id);
                    }
                }
            }
            // Business columns come after the key, then the audit columns. SetDBNow fills CreateOn
            // and ModifiedOn from the database clock even without a UserInfo; the user id and name
            // columns are written only when a user is set.
            this.SetEntity(q, tPlaceSeatTypeTicketEntity);
            if (this.UserInfo != null)
            {
                q.SetValue(tPlaceSeatTypeTicketEntity.FieldCreateUserId, this.UserInfo.Id);
                q.SetValue(tPlaceSeatTypeTicketEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            q.SetDBNow(tPlaceSeatTypeTicketEntity.FieldCreateOn);
            if (this.UserInfo != null)
            {
                q.SetValue(tPlaceSeatTypeTicketEntity.FieldModifiedUserId, this.UserInfo.Id);
                q.SetValue(tPlaceSeatTypeTicketEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            q.SetDBNow(tPlaceSeatTypeTicketEntity.FieldModifiedOn);
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.MySql || DbHelper.CurrentDbType == CurrentDbType.SQLite))
            {
                id = q.EndInsert().ToString();
            }
            else
            {
                // The value EndInsert returns is discarded here, so the method returns the string
                // Id settled above.
                q.EndInsert();
            }
            return id;
        }
        /// <summary>
        /// 更新一个实体
        /// </summary>
        /// <param name="tPlaceSeatTypeTicketEntity">实体</param>
        public int UpdateEntity(tPlaceSeatTypeTicketEntity tPlaceSeatTypeTicketEntity)
        {
            // Writes the SetEntity columns plus the modified-by fields and leaves the create
            // fields untouched. The WHERE clause matches on entity.Id alone, so the Id must hold
            // the stored row's key; the method returns the number EndUpdate gives back.
            var q = new SQLBuilder(DbHelper);
            q.BeginUpdate(this.CurrentTableName);
            this.SetEntity(q, tPlaceSeatTypeTicketEntity);
            if (this.UserInfo != null)
            {
                q.SetValue(tPlaceSeatTypeTicketEntity.FieldModifiedUserId, this.UserInfo.Id);
                q.SetValue(tPlaceSeatTypeTicketEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            q.SetDBNow(tPlaceSeatTypeTicketEntity.FieldModifiedOn);
            q.SetWhere(tPlaceSeatTypeTicketEntity.FieldId, tPlaceSeatTypeTicketEntity.Id);
            return q.EndUpdate();
        }

        /// <summary>
        /// One column list shared by insert and update, so a new column must be added here for both
        /// to save it. The key and audit columns are set by the callers instead.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tPlaceSeatTypeTicketEntity tPlaceSeatTypeTicketEntity)
        {
            sqlBuilder.SetValue(tPlaceSeatTypeTicketEntity.FieldName, tPlaceSeatTypeTicketEntity.Name);
            sqlBuilder.SetValue(tPlaceSeatTypeTicketEntity.FieldCode, tPlaceSeatTypeTicketEntity.Code);
            sqlBuilder.SetValue(tPlaceSeatTypeTicketEntity.FieldSeatTypeID, tPlaceSeatTypeTicketEntity.SeatTypeID);
            sqlBuilder.SetValue(tPlaceSeatTypeTicketEntity.FieldKind_no, tPlaceSeatTypeTicketEntity.Kind_no);
            sqlBuilder.SetValue(tPlaceSeatTypeTicketEntity.FieldPlaceID, tPlaceSeatTypeTicketEntity.PlaceID);
            sqlBuilder.SetValue(tPlaceSeatTypeTicketEntity.FieldEnabled, tPlaceSeatTypeTicketEntity.Enabled);
            sqlBuilder.SetValue(tPlaceSeatTypeTicketEntity.FieldDeletionStateCode, tPlaceSeatTypeTicketEntity.DeletionStateCode);
            sqlBuilder.SetValue(tPlaceSeatTypeTicketEntity.FieldSortCode, tPlaceSeatTypeTicketEntity.SortCode);
            sqlBuilder.SetValue(tPlaceSeatTypeTicketEntity.FieldDescription, tPlaceSeatTypeTicketEntity.Description);
        }
        /// <summary>
        /// 删除一条记录
        /// </summary>
        /// <param name="id">实体ID</param>
        /// <returns></returns>
        public int Delete(string id)
        {
            // Removes rows whose Id column equals the given string, through the base Delete with a
            // single key-value filter.
            return Delete(new KeyValuePair<string, object>(tPlaceSeatTypeTicketEntity.FieldId, id));
        }


        /// <summary>
        /// 获取修改日志记录
        /// </summary>
        /// <param name="newEntity">更新实体</param>
        /// <returns></returns>
        public string GetUpdateLog(tPlaceSeatTypeTicketEntity newEntity)
        {
            // Reloads the stored row by the new entity's Id. Id is a string here, so a null Id
            // throws NullReferenceException on ToString.
            tPlaceSeatTypeTicketEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder strUpdateLog = new StringBuilder();
            //先判断是否为同一类型
            if (oldEntity.GetType() == newEntity.GetType())
            {
                if (!oldEntity.Equals(newEntity))
                {
                    //将实体属性循环比较,然后拼接日志内容
                    PropertyInfo[] properties = typeof(tPlaceSeatTypeTicketEntity).GetProperties();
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
            // This instance is used only so GetPropertyName can turn the key into a display name.
            // The old value is read through the base GetProperty for that id and column.
            tPlaceSeatTypeTicketEntity oldEntity = new tPlaceSeatTypeTicketEntity();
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
            // The row is loaded once, then each key is looked up by reflection as a property name.
            // Keys must therefore match property names exactly, including case; an unknown key
            // makes GetProperty return null, and GetValue then throws NullReferenceException.
            tPlaceSeatTypeTicketEntity oldEntity = this.GetEntity(id);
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
