/*
 * Provides create, read, update and delete operations for 补款明细 records by turning a
 * tUpMoneyDetailEntity into SQL through SQLBuilder and running it through the inherited DbHelper.
 * The constructors fix the table name, primary key, connection and acting user on the manager.
 * AddEntity and UpdateEntity then read that shared state. Both write the business columns through
 * the private SetEntity and add audit columns themselves. AddEntity also picks how the Id is
 * produced from the Identity and ReturnId flags and the database type. The GetUpdateLog overloads
 * compare stored values with new ones and hand each pair to the inherited BuildUpdateLog.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Text;
using System.Reflection;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
	/// tUpMoneyDetail
	/// 补款明细
	/// </summary>
	public class tUpMoneyDetailManager : BaseManager, IBaseManager
    {
        #region 构造函数
        /// <summary>
        /// Binds the manager to the entity's own table with Id as the primary key; every
        /// constructor that chains through this() starts from these two settings.
        /// </summary>
        public tUpMoneyDetailManager()
        {
            this.CurrentTableName = tUpMoneyDetailEntity.TableName;
            this.PrimaryKey = "Id";
        }

        /// <summary>
        /// Does not chain to the parameterless constructor, so it sets only the table name and
        /// leaves PrimaryKey, DbHelper and UserInfo as the base class leaves them.
        /// </summary>
        public tUpMoneyDetailManager(string tableName)
        {
            this.CurrentTableName = tableName;
        }

        public tUpMoneyDetailManager(IDbHelper dbHelper)
            : this()
        {
            this.DbHelper = dbHelper;
        }

        public tUpMoneyDetailManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        /// <summary>
        /// Runs this() first, then stores the helper, then the user, so table name, key, connection
        /// and user are all set.
        /// </summary>
        public tUpMoneyDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            this.UserInfo = userInfo;
        }

        public tUpMoneyDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            this.CurrentTableName = tableName;
        }

        /// <summary>
        /// Stores the option table on the inherited dtOptionInfo field; nothing in this class reads
        /// it.
        /// </summary>
        public tUpMoneyDetailManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion



        #region public string Add(tUpMoneyDetailEntity tUpMoneyDetailEntity)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tUpMoneyDetailEntity"></param>
        /// <returns></returns>
		public string Add(tUpMoneyDetailEntity tUpMoneyDetailEntity)
        {
            return this.AddEntity(tUpMoneyDetailEntity);
        }
        #endregion

        #region public string Add(tUpMoneyDetailEntity tUpMoneyDetailEntity, bool identity, bool returnId)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="identity">是否返回新增的Id（自动增长）</param>
        /// <param name="returnId">直接返回新增的Id [订单表单据编号应用]</param>
        public string Add(tUpMoneyDetailEntity tUpMoneyDetailEntity, bool identity, bool returnId)
        {
            // These flags stay on the manager after the call, so a later Add(entity) or AddEntity
            // on the same instance uses the same Id strategy.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tUpMoneyDetailEntity);
        }
        #endregion

        #region public int Update(tUpMoneyDetailEntity tUpMoneyDetailEntity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tUpMoneyDetailEntity"></param>
		public int Update(tUpMoneyDetailEntity tUpMoneyDetailEntity)
        {
            return this.UpdateEntity(tUpMoneyDetailEntity);
        }
        #endregion

        #region public tUpMoneyDetailEntity GetEntity(string id)
        /// <summary>
        /// 按照Id查找
        /// </summary>
        /// <param name="id"></param>
		public tUpMoneyDetailEntity GetEntity(string id)
        {
            // The string must hold an integer; int.Parse throws on null, empty or non-numeric text
            // before any query runs.
            return this.GetEntity(int.Parse(id));
        }
        #endregion

        #region public tUpMoneyDetailEntity GetEntity(int id)
        /// <summary>
        /// 按照Id查找
        /// </summary>
        /// <param name="id"></param>
		public tUpMoneyDetailEntity GetEntity(int id)
        {
            // Queries the table for rows whose Id column equals id and lets the entity constructor
            // fill itself from the returned DataTable.
            tUpMoneyDetailEntity tUpMoneyDetailEntity = new tUpMoneyDetailEntity(GetDataTable(new KeyValuePair<string, object>(tUpMoneyDetailEntity.FieldId, id)));
            return tUpMoneyDetailEntity;
        }
        #endregion

        #region public tUpMoneyDetailEntity GetEntityByCode(string code)
        /// <summary>
        /// 按照Code查找
        /// </summary>
        /// <param name="code"></param>
		public tUpMoneyDetailEntity GetEntityByCode(string code)
        {
            // Same lookup as by Id but filtered on the Code column, so it depends on codes being
            // distinct in the table.
            tUpMoneyDetailEntity tUpMoneyDetailEntity = new tUpMoneyDetailEntity(GetDataTable(new KeyValuePair<string, object>(tUpMoneyDetailEntity.FieldCode, code)));
            return tUpMoneyDetailEntity;
        }
        #endregion

        #region public string AddEntity(tUpMoneyDetailEntity tUpMoneyDetailEntity)
        /// <summary>
        /// 添加
        /// </summary>
        /// <param name="tUpMoneyDetailEntity"></param>
        public string AddEntity(tUpMoneyDetailEntity tUpMoneyDetailEntity)
        {
            // Stays empty unless one of two paths fills it: the sequence-table path for Oracle or
            // DB2, or the value EndInsert returns for SQL Server or Access with Identity on.
            string newId = string.Empty;
            // 1、自动增长类型的与自定义的编号类型，主键Id不需要用户赋值
            if (tUpMoneyDetailEntity.SortCode == null || tUpMoneyDetailEntity.SortCode == 0)
            {
                // A SortCode of null or 0 is replaced with a sequence value for the current table
                // before SetEntity writes the SortCode column.
                tUpMoneyDetailEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }
            // 2、ORALCE、SQL Server 自己生成自增类型的编号，不用程序自己生成
            SQLBuilder strongDbParameter = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            // The Id field name is passed in so the builder knows which column holds the key.
            strongDbParameter.BeginInsert(this.CurrentTableName, tUpMoneyDetailEntity.FieldId);
            // With Identity off, the Id the caller put on the entity is written as given, so it
            // must already be set and unique.
            if (this.Identity == false)
            {
                // 2.1、程序生成自定义的编号，不是自动增长
                strongDbParameter.SetValue(tUpMoneyDetailEntity.FieldId, tUpMoneyDetailEntity.Id);
            }
            else if (this.ReturnId == false && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
            {
                // 2.2、具体数据库的序列，来生成ID
                if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                {
                    // The formula is placed in the SQL text as written. For a table named abc it
                    // becomes SEQ_ABC.NEXTVAL, so a sequence with that upper-cased name must
                    // exist.
                    strongDbParameter.SetFormula(tUpMoneyDetailEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                }
                if (this.DbHelper.CurrentDbType == CurrentDbType.DB2)
                {
                    strongDbParameter.SetFormula(tUpMoneyDetailEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                }
            }
            else
            {
                // Reached when Identity is on and either ReturnId is on or the database is not
                // Oracle or DB2. Only Oracle or DB2 with ReturnId on enters here; other databases
                // write no Id and leave it to the database.
                if (this.Identity == true && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.DB2))
                {
                    // 2.3、Oracle 通过序号表的方式来创建唯一编号，大量数据插入的情况下性能会降低
                    if (tUpMoneyDetailEntity.Id == null)
                    {
                        if (string.IsNullOrEmpty(newId))
                        {
                            BaseSequenceManager baseSequenceManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                            newId = baseSequenceManager.GetSequence(this.CurrentTableName);
                        }
                        // The sequence value comes back as a string and is parsed into the entity,
                        // so the caller's entity also carries the new Id afterwards.
                        tUpMoneyDetailEntity.Id = int.Parse(newId);
                    }
                    strongDbParameter.SetValue(tUpMoneyDetailEntity.FieldId, tUpMoneyDetailEntity.Id);
                }

            }
            // Runs after the Id has been decided so that the business columns join the same
            // INSERT.
            SetEntity(strongDbParameter, tUpMoneyDetailEntity);

            if (this.UserInfo != null)
            {

                // Creator columns are set only when a user is known; the timestamp below uses the
                // database clock either way.
                strongDbParameter.SetValue(tUpMoneyDetailEntity.FieldCreateUserId, this.UserInfo.Id);
                strongDbParameter.SetValue(tUpMoneyDetailEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            strongDbParameter.SetDBNow(tUpMoneyDetailEntity.FieldCreateOn);

            if (this.UserInfo != null)
            {
                // On insert the modifier fields repeat the creator fields, so a new row starts
                // with matching create and modify audit data.
                strongDbParameter.SetValue(tUpMoneyDetailEntity.FieldModifiedUserId, this.UserInfo.Id);
                strongDbParameter.SetValue(tUpMoneyDetailEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            strongDbParameter.SetDBNow(tUpMoneyDetailEntity.FieldModifiedOn);

            //SQL Server、Access 自行创建的自增编号，通过sql查询返回的编号
            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                // Only this path takes the result of EndInsert as the new Id; the other database
                // types ignore that result.
                newId = strongDbParameter.EndInsert().ToString();
            }
            else
            {
                strongDbParameter.EndInsert();
            }
            // For example, Identity on with SQL Server returns the Id the database generated.
            // Identity off returns an empty string even though the row was inserted.
            return newId;
        }
        #endregion

        #region public int UpdateEntity(tUpMoneyDetailEntity tUpMoneyDetailEntity)
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="tUpMoneyDetailEntity"></param>
        public int UpdateEntity(tUpMoneyDetailEntity tUpMoneyDetailEntity)
        {
            // Built without the Identity or ReturnId flags, since an update never creates an Id.
            SQLBuilder strongDbParameter = new SQLBuilder(this.DbHelper);
            strongDbParameter.BeginUpdate(this.CurrentTableName);
            SetEntity(strongDbParameter, tUpMoneyDetailEntity);
            // Creator columns are not written here, so the original create audit data survives
            // every update.
            if (this.UserInfo != null)
            {
                strongDbParameter.SetValue(tUpMoneyDetailEntity.FieldModifiedUserId, this.UserInfo.Id);
                strongDbParameter.SetValue(tUpMoneyDetailEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            strongDbParameter.SetDBNow(tUpMoneyDetailEntity.FieldModifiedOn);
            // Rows are matched only on Id, so the entity must carry the stored Id; every other
            // column in SetEntity is overwritten with the entity's values, including nulls.
            strongDbParameter.SetWhere(tUpMoneyDetailEntity.FieldId, tUpMoneyDetailEntity.Id);
            return strongDbParameter.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, tUpMoneyDetailEntity tUpMoneyDetailEntity)
        /// <summary>
        /// 设置实体
        /// </summary>
        /// <param name="sqlBuilder">SQL语句生成器</param>
        /// <param name="tUpMoneyDetailEntity">实体类</param>
        private void SetEntity(SQLBuilder sqlBuilder, tUpMoneyDetailEntity tUpMoneyDetailEntity)
        {
            // Shared by insert and update. Id and audit columns are excluded because the callers
            // write those, so any new business column must be added here to be saved.
            sqlBuilder.SetValue(tUpMoneyDetailEntity.FieldName, tUpMoneyDetailEntity.Name);
            sqlBuilder.SetValue(tUpMoneyDetailEntity.FieldCode, tUpMoneyDetailEntity.Code);
            sqlBuilder.SetValue(tUpMoneyDetailEntity.FieldTUpMoneyid, tUpMoneyDetailEntity.TUpMoneyid);
            sqlBuilder.SetValue(tUpMoneyDetailEntity.FieldTpaidfor_mainid, tUpMoneyDetailEntity.Tpaidfor_mainid);
            sqlBuilder.SetValue(tUpMoneyDetailEntity.FieldUpmoney, tUpMoneyDetailEntity.Upmoney);
            sqlBuilder.SetValue(tUpMoneyDetailEntity.FieldOperatorID, tUpMoneyDetailEntity.OperatorID);
            sqlBuilder.SetValue(tUpMoneyDetailEntity.FieldEnabled, tUpMoneyDetailEntity.Enabled);
            sqlBuilder.SetValue(tUpMoneyDetailEntity.FieldDeletionStateCode, tUpMoneyDetailEntity.DeletionStateCode);
            sqlBuilder.SetValue(tUpMoneyDetailEntity.FieldSortCode, tUpMoneyDetailEntity.SortCode);
            sqlBuilder.SetValue(tUpMoneyDetailEntity.FieldDescription, tUpMoneyDetailEntity.Description);
        }
		#endregion

        #region public int Delete(int id)
        /// <summary>
        /// 删除数据
        /// </summary>
        public int Delete(int id)
        {
            // Passes the Id as a single column/value pair to the inherited Delete, which removes
            // every row whose Id matches.
            return this.Delete(new KeyValuePair<string, object>(tUpMoneyDetailEntity.FieldId, id));
        }
        #endregion


        #region 获取修改日志
        /// <summary>
        /// 获取修改日志
        /// </summary>
        /// <param name="newEntity">新的实体</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(tUpMoneyDetailEntity newEntity)
        {
            // The entity's Id must be set: a null nullable Id turns into an empty string, and
            // int.Parse then throws.
            tUpMoneyDetailEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
            StringBuilder stringBuilder = new StringBuilder();
            if (oldEntity.GetType() == newEntity.GetType())
            {
                // If Equals reports the stored and new entities as equal, nothing is appended and
                // an empty string is returned.
                if (!oldEntity.Equals(newEntity))
                {
                    // Every public property is compared, not only the saved columns.
                    // BuildUpdateLog decides for each old/new pair what text, if any, to add.
                    PropertyInfo[] properties = typeof(tUpMoneyDetailEntity).GetProperties();
                    for (int i = 0; i < properties.Length; i++)
                    {
                        object oldValue = properties[i].GetValue(oldEntity, null);
                        object newValue = properties[i].GetValue(newEntity, null);
                        stringBuilder.Append(BuildUpdateLog(properties[i].Name, newEntity.GetPropertyName(properties[i].Name), oldValue, newValue));
                    }
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// 获取修改局部字段日志
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameter">修改的字段</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            tUpMoneyDetailEntity tUpMoneyDetailEntity = new tUpMoneyDetailEntity();
            // Reads the value stored in the column named by the key for the row with this id, so
            // the key is treated as a column name.
            object oldValue = this.GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            // The empty entity serves only to turn the key into a display name through
            // GetPropertyName.
            return BuildUpdateLog(parameter.Key, tUpMoneyDetailEntity.GetPropertyName(parameter.Key), oldValue, newValue);
        }

        /// <summary>
        /// 获取修改局部字段日志
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="parameters">修改的字段集合</param>
        /// <returns>修改日志</returns>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // Despite its name, this entity holds the values currently stored for id; the incoming
            // values come from parameters.
            tUpMoneyDetailEntity newEntity = GetEntity(id);
            StringBuilder stringBuilder = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                // Each key must match a property name exactly; otherwise GetProperty returns null
                // and the call throws NullReferenceException.
                object oldValue = newEntity.GetType().GetProperty(parameter.Key).GetValue(newEntity, null);
                object newValue = parameter.Value;
                stringBuilder.Append(BuildUpdateLog(parameter.Key, newEntity.GetPropertyName(parameter.Key), oldValue, newValue));
            }
            return stringBuilder.ToString();
        }
        #endregion
    }
}
