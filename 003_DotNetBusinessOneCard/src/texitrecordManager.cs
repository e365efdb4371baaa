/*
 * Saves, loads, deletes and compares texitrecord rows (name, code, pass time, group, terminal
 * number and status columns) through the inherited BaseManager layer and SQLBuilder. AddEntity and
 * UpdateEntity build the statements around the shared SetEntity column list; only AddEntity also
 * handles the Id and create stamps. The GetUpdateLog overloads read the stored values and pass
 * each old and new pair to BuildUpdateLog.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text;
using System.ServiceModel;
using DotNet.Utilities;
using System.Data.Common;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 出口机临时代码
    ///</summary>
    public class texitrecordManager : BaseManager, IBaseManager
    {        
	#region 构造函数
        /// <summary>
        /// Every constructor except the table-name one chains here, so the default table, key name
        /// and identity mode come from texitrecordEntity.
        /// </summary>
        public texitrecordManager()
        {
            CurrentTableName = texitrecordEntity.TableName;
			PrimaryKey = "Id";
			Identity = texitrecordEntity.keyIsIdentity;
        }

        /// <summary>
        /// Uses a caller-chosen table with the same columns, without setting DbHelper or UserInfo.
        /// </summary>
        public texitrecordManager(string tableName)
        {
            CurrentTableName = tableName;
			PrimaryKey = "Id";
			Identity = texitrecordEntity.keyIsIdentity;
        }

        public texitrecordManager(IDbHelper dbHelper) : this()
        {
            DbHelper = dbHelper;
        }

        public texitrecordManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        public texitrecordManager(IDbHelper dbHelper, BaseUserInfo userInfo) :this(dbHelper)
        {
            UserInfo = userInfo;
        }

        public texitrecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }

        public texitrecordManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo) : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        /// <summary>
        /// 添加一个实体
        ///</summary>
		///<param name="texitrecordEntity"> 实体</param>
        public string Add(texitrecordEntity texitrecordEntity)
        {
            return AddEntity(texitrecordEntity);
        }

        /// <summary>
        /// Identity and ReturnId are changed on the instance, not just for this call, so later
        /// inserts keep them.
        /// </summary>
        public string Add(texitrecordEntity texitrecordEntity, bool identity, bool returnId)
        {
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(texitrecordEntity);
        }

        /// <summary>
        /// 更新一个实体
        ///</summary>
		///<param name="texitrecordEntity"> 实体</param>
        public int Update(texitrecordEntity texitrecordEntity)
        {
            return UpdateEntity(texitrecordEntity);
        }

        /// <summary>
        /// 获取一个实体
        ///</summary>
		///<param name="id"> Id</param>
		public texitrecordEntity GetEntity(string id)
        {
            // int.Parse throws on null or non-numeric text before any query runs.
            return GetEntity(int.Parse(id));
        }

		public texitrecordEntity GetEntity(int id)
        {
            // Filters on the Id column through the inherited GetDataTable and builds the entity
            // from the result.
            texitrecordEntity texitrecordEntity = new texitrecordEntity(GetDataTable(new KeyValuePair<string, object>(texitrecordEntity.FieldId, id)));
			return texitrecordEntity;
        }

		public texitrecordEntity GetEntityByCode(string code)
        {
            texitrecordEntity texitrecordEntity = new texitrecordEntity(GetDataTable(new KeyValuePair<string, object>(texitrecordEntity.FieldCode, code)));
			return texitrecordEntity;
        }

        public string AddEntity(texitrecordEntity texitrecordEntity)
        {
            // Returned as empty unless a sequence value is fetched for Oracle or DB2 or a SQL
            // Server or Access identity insert reports the key.
            string id = string.Empty;
            // 判断自动编号中是否有空的,并且是序列号功能
            if (texitrecordEntity.SortCode == null || texitrecordEntity.SortCode == 0)
            {
                // An unset or zero SortCode gets the value of BaseClass.GetSequence for the table
                // before SetEntity writes it.
                texitrecordEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            } 
            
            var sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
            sqlBuilder.BeginInsert(CurrentTableName, texitrecordEntity.FieldId);

            if (!Identity)
            {
                sqlBuilder.SetValue(texitrecordEntity.FieldId, texitrecordEntity.Id);
            }
            else
            {
                // Oracle and DB2 without ReturnId let the INSERT pull the key from SEQ_ plus the
                // upper-cased table name, for example SEQ_TEXITRECORD.NEXTVAL on Oracle.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(texitrecordEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.DB2)
                    {
                        sqlBuilder.SetFormula(texitrecordEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached on Oracle or DB2 only when ReturnId is set. Other databases in
                    // identity mode leave the Id column out of the insert.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.DB2))
                    {
                        // Only a null Id is filled from BaseSequenceManager, and that value is
                        // what the method returns.
                        if (texitrecordEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(id))
                            {
                                var sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                id = sequenceManager.GetSequence(CurrentTableName);
                            }
                            texitrecordEntity.Id = int.Parse(id);
                        }
                        sqlBuilder.SetValue(texitrecordEntity.FieldId, texitrecordEntity.Id);
                    }
                }
            }
            // The audit columns are added after SetEntity and kept out of it, so that updates do
            // not overwrite the create fields.
            SetEntity(sqlBuilder, texitrecordEntity);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(texitrecordEntity.FieldCreateUserId, UserInfo.Id);
                sqlBuilder.SetValue(texitrecordEntity.FieldCreateBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(texitrecordEntity.FieldCreateOn);
            if (UserInfo != null)
            {
                sqlBuilder.SetValue(texitrecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(texitrecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(texitrecordEntity.FieldModifiedOn);
            // Only SQL Server and Access in identity mode take the new key from EndInsert.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.Access))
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
        /// Writes every SetEntity column plus the modify audit columns to the row matching the
        /// entity's Id. The create columns are left as they are.
        /// </summary>
        public int UpdateEntity(texitrecordEntity texitrecordEntity)
        {
            var sqlBuilder  = new SQLBuilder(DbHelper);
            sqlBuilder.BeginUpdate(CurrentTableName);
           	SetEntity(sqlBuilder, texitrecordEntity);
			if (UserInfo != null)
            {
                sqlBuilder.SetValue(texitrecordEntity.FieldModifiedUserId, UserInfo.Id);
                sqlBuilder.SetValue(texitrecordEntity.FieldModifiedBy, UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(texitrecordEntity.FieldModifiedOn);
            sqlBuilder.SetWhere(texitrecordEntity.FieldId, texitrecordEntity.Id);

            return sqlBuilder.EndUpdate();
        }

        /// <summary>
        /// Holds the business columns shared by insert and update. Any column missing from this
        /// list is never saved by either path.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, texitrecordEntity texitrecordEntity) {
            //名称
            sqlBuilder.SetValue(texitrecordEntity.FieldName, texitrecordEntity.Name);
            //编码
            sqlBuilder.SetValue(texitrecordEntity.FieldCode, texitrecordEntity.Code);
            //设备进入时间
            sqlBuilder.SetValue(texitrecordEntity.FieldPassdt, texitrecordEntity.Passdt);
            //设备分组
            sqlBuilder.SetValue(texitrecordEntity.FieldEquip_group, texitrecordEntity.Equip_group);
            //终端号
            sqlBuilder.SetValue(texitrecordEntity.FieldTerminalNum, texitrecordEntity.TerminalNum);
            //有效
            sqlBuilder.SetValue(texitrecordEntity.FieldEnabled, texitrecordEntity.Enabled);
            //删除标识
            sqlBuilder.SetValue(texitrecordEntity.FieldDeletionStateCode, texitrecordEntity.DeletionStateCode);
            //序号
            sqlBuilder.SetValue(texitrecordEntity.FieldSortCode, texitrecordEntity.SortCode);
            //备注
            sqlBuilder.SetValue(texitrecordEntity.FieldDescription, texitrecordEntity.Description);
        }

        /// <summary>
        /// 删除一个实体
        ///</summary>
		///<param name="id">Id</param>
		public int Delete(int id)
        {
            // Wraps the Id in a key-value array for the inherited Delete.
            return Delete(new KeyValuePair<string, object>[] { new KeyValuePair<string, object>(texitrecordEntity.FieldId, id) });
        }

        public string GetUpdateLog(texitrecordEntity newEntity)
        {
            // A null Id turns into an empty string here, which makes GetEntity's int.Parse throw
            // FormatException.
            var oldEntity = GetEntity(newEntity.Id.ToString());
            StringBuilder updateLog = new System.Text.StringBuilder();
            // 实体不为空且类型相同
            if (oldEntity != null && oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
            {
                // Runs only when the reload gave an entity unequal to the new one. Every public
                // property is then passed to BuildUpdateLog in order, and the pieces are joined.
                PropertyInfo[] newProperties = typeof(texitrecordEntity).GetProperties();
                for (int i = 0; i < newProperties.Length; i++)
                {
                    // 获取旧实体对应属性的值
                    object oldValue = newProperties[i].GetValue(oldEntity, null);
                    // 获取新实体对应属性的值
                    object newValue = newProperties[i].GetValue(newEntity, null);
                    updateLog.Append(BuildUpdateLog(newProperties[i].Name, newEntity.GetPropertyName(newProperties[i].Name), oldValue, newValue));
                }
            }
            return updateLog.ToString();
        }

        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            var newEntity = new texitrecordEntity();
            // The old value comes from the inherited GetProperty. The fresh entity only supplies
            // the key's display name.
            var oldValue = GetProperty(id, parameter.Key);
            var newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            var oldEntity = GetEntity(id);
            StringBuilder updateLog = new System.Text.StringBuilder();
            object oldValue;
            object newValue;
            foreach (var parameter in parameters)
            {
                // Keys must be public property names of texitrecordEntity, or GetProperty returns
                // null and GetValue throws NullReferenceException.
                oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                newValue = parameter.Value;
                updateLog.Append(BuildUpdateLog(parameter.Key, oldEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return updateLog.ToString();
        }
    }
}
