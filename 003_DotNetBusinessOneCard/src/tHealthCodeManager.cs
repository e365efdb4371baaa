/*
 * Reads and writes rows of the table named by tHealthCodeEntity.TableName through the BaseManager
 * data layer, with Identity taken from the entity's keyIsIdentity setting by default. A
 * constructor sets the helper, user and table. Add and Update route to AddEntity and UpdateEntity,
 * and both write the business columns through SetEntity on a SQLBuilder. The Identity and ReturnId
 * flags held on the manager decide whether the Id comes from the caller, a database sequence
 * expression or a sequence number fetched before the insert. The GetUpdateLog overloads compare
 * stored values with new ones and join the text BuildUpdateLog returns.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Data;
using System.Text;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
	/// tHealthCodeManager
	/// V201806181630
	/// 代码生成器生成，修改请输入代码开始标记、代码结束标记
	/// 名称空间请参照已有类定义手动调整、增加
    /// </summary>
    public partial class tHealthCodeManager : BaseManager, IBaseManager
    {
        //v161230 增加DataTable类型自定义参数初始化
        #region 构造函数
        public tHealthCodeManager()
        {
            this.CurrentTableName = tHealthCodeEntity.TableName;
            this.PrimaryKey = "Id";
            // Identity starts from the entity's keyIsIdentity value, so by default AddEntity picks
            // its Id path from that setting until the three-argument Add changes it.
            this.Identity = tHealthCodeEntity.keyIsIdentity;

        }

        public tHealthCodeManager(string tableName)
        {
           // Sets the same key and Identity defaults as the parameterless constructor but with the
           // given table; DbHelper stays as the base class leaves it.
           this.CurrentTableName = tableName;
           this.PrimaryKey = "Id";
           this.Identity = tHealthCodeEntity.keyIsIdentity;
        }

        public tHealthCodeManager(IDbHelper dbHelper)
            : this()
        {
            // The parameterless constructor runs first, so table, key and Identity defaults are in
            // place before the helper is stored.
            this.DbHelper = dbHelper;
        }

        public tHealthCodeManager(BaseUserInfo userInfo)
            : this()
        {
            this.UserInfo = userInfo;
        }

        public tHealthCodeManager(IDbHelper dbHelper, BaseUserInfo userInfo)
            : this(dbHelper)
        {
            // Chains through the dbHelper constructor; this user's Id and RealName fill the create
            // and modify user columns on insert and update.
            this.UserInfo = userInfo;
        }

        public tHealthCodeManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName)
            : this(dbHelper, userInfo)
        {
            // Runs after the chained constructors, so it replaces the entity's default table name.
            this.CurrentTableName = tableName;
        }

        public tHealthCodeManager(IDbHelper dbHelper, BaseUserInfo userInfo, DataTable dtOptionInfo)
            : this(dbHelper, userInfo)
        {
            // Stored on the base class; nothing in this file reads it.
            this.dtOptionInfo = dtOptionInfo;
        }
        #endregion

        #region public string Add(tHealthCodeEntity tHealthCodeEntity)
        public string Add(tHealthCodeEntity tHealthCodeEntity)
        {
            // Uses whatever Identity and ReturnId the manager holds now, which may be values left
            // by an earlier three-argument Add rather than keyIsIdentity.
            return this.AddEntity(tHealthCodeEntity);
        }
        #endregion

        #region Add(tHealthCodeEntity tHealthCodeEntity, bool identity, bool returnId)
        public string Add(tHealthCodeEntity tHealthCodeEntity, bool identity, bool returnId)
        {
            // These flags persist on the manager and override keyIsIdentity for every later
            // insert.
            this.Identity = identity;
            this.ReturnId = returnId;
            return this.AddEntity(tHealthCodeEntity);
        }
        #endregion

        #region public int Update(tHealthCodeEntity tHealthCodeEntity)
        public int Update(tHealthCodeEntity tHealthCodeEntity)
        {
            return UpdateEntity(tHealthCodeEntity);
        }
        #endregion

        #region public tHealthCodeEntity GetEntity(string id)
        public tHealthCodeEntity GetEntity(string id)
        {
            // int.Parse throws FormatException for text that is not a whole number and
            // ArgumentNullException for null, before any query runs.
            return GetEntity(int.Parse(id));
        }
        #endregion

        #region public tHealthCodeEntity GetEntity(int id)
        public tHealthCodeEntity GetEntity(int id)
        {
            // Filters on the Id column and builds the entity from the returned DataTable.
            tHealthCodeEntity myEntity = new tHealthCodeEntity(GetDataTable(new KeyValuePair<string, object>(tHealthCodeEntity.FieldId, id), 0, null));
            return myEntity;
        }
        #endregion

        #region public tHealthCodeEntity GetEntityByCode(string code)
        public tHealthCodeEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int) but filtered on the Code column.
            tHealthCodeEntity myEntity = new tHealthCodeEntity(GetDataTable(new KeyValuePair<string, object>(tHealthCodeEntity.FieldCode, code), 0, null));
            return myEntity;
        }
        #endregion
        //代码生成器自动生成请不要修改 ---- 开始

        #region public string AddEntity(tHealthCodeEntity tHealthCodeEntity)
        /// <summary>
        /// 添加表t_HealthCode的信息
        /// </summary>
        public string AddEntity(tHealthCodeEntity tHealthCodeEntity)
        {
            // Stays empty unless a sequence number is fetched below or SQLite/Access returns the
            // insert result, so most inserts return an empty string.
            string result = string.Empty;

            // 自动获取序号 20170524
            if (tHealthCodeEntity.SortCode == null || tHealthCodeEntity.SortCode == 0)
            {
               // A SortCode of null or 0 is treated as unset and replaced from the table's
               // sequence, so 0 is never stored through this method.
               tHealthCodeEntity.SortCode = BaseClass.GetSequence(this.CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper, this.Identity, this.ReturnId);
            sqlBuilder.BeginInsert(this.CurrentTableName, tHealthCodeEntity.FieldId);

            if (!this.Identity)
            {
                // Without Identity the caller's Id is written as given and must already be set.
                sqlBuilder.SetValue(tHealthCodeEntity.FieldId, tHealthCodeEntity.Id);
            }
            else
            {
                // Identity without ReturnId on Oracle or SQL Server leaves the key to a database
                // sequence named SEQ_ plus the upper-cased table name; for a table abc, Oracle
                // gets SEQ_ABC.NEXTVAL and SQL Server gets NEXT VALUE FOR SEQ_ABC.
                if (!this.ReturnId && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                {
                    if (this.DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
                        sqlBuilder.SetFormula(tHealthCodeEntity.FieldId, "SEQ_" + this.CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (this.DbHelper.CurrentDbType == CurrentDbType.SqlServer)
                    {
                        sqlBuilder.SetFormula(tHealthCodeEntity.FieldId, "NEXT VALUE FOR SEQ_" + this.CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached with Identity set when ReturnId is true or the database is another
                    // kind; only Oracle and SQL Server then write an explicit Id, and other
                    // databases insert without the Id column.
                    if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.Oracle || this.DbHelper.CurrentDbType == CurrentDbType.SqlServer))
                    {
                        if (tHealthCodeEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(result))
                            {
                                BaseSequenceManager myManager = new BaseSequenceManager(this.DbHelper, this.Identity);
                                // The fetched sequence text is both the new Id and the method's
                                // return value; int.Parse throws if the text is not a whole
                                // number.
                                result = myManager.GetSequence(this.CurrentTableName);
                            }
                            tHealthCodeEntity.Id = int.Parse(result);
                        }

                        // An Id already on the entity is written unchanged, and result then stays
                        // empty.
                        sqlBuilder.SetValue(tHealthCodeEntity.FieldId, tHealthCodeEntity.Id);
                    }
                }
            }

            this.SetEntity(sqlBuilder, tHealthCodeEntity);

            // User columns are filled only when a user was given; the timestamps below are set
            // either way.
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tHealthCodeEntity.FieldCreateUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tHealthCodeEntity.FieldCreateBy, this.UserInfo.RealName);
            }
            // Create time uses the database clock rather than this machine's.
            sqlBuilder.SetDBNow(tHealthCodeEntity.FieldCreateOn);

            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tHealthCodeEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tHealthCodeEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            // On insert the modified stamp starts equal to the create stamp.
            sqlBuilder.SetDBNow(tHealthCodeEntity.FieldModifiedOn);

            if (this.Identity && (this.DbHelper.CurrentDbType == CurrentDbType.SQLite || this.DbHelper.CurrentDbType == CurrentDbType.Access))
            {
                // Only SQLite or Access with Identity turn the insert's own result into the return
                // value.
                result = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return result;
        }
        #endregion

        #region public int UpdateEntity(tHealthCodeEntity tHealthCodeEntity)
        /// <summary>
        /// 更新表t_HealthCode的信息
        /// </summary>
        public int UpdateEntity(tHealthCodeEntity tHealthCodeEntity)
        {
            SQLBuilder sqlBuilder = new SQLBuilder(this.DbHelper);
            sqlBuilder.BeginUpdate(this.CurrentTableName);
            // All columns from SetEntity are written, so null fields on the entity overwrite
            // stored values; the create stamp is left as it was.
            this.SetEntity(sqlBuilder, tHealthCodeEntity);
            if (this.UserInfo != null)
            {
                sqlBuilder.SetValue(tHealthCodeEntity.FieldModifiedUserId, this.UserInfo.Id);
                sqlBuilder.SetValue(tHealthCodeEntity.FieldModifiedBy, this.UserInfo.RealName);
            }
            sqlBuilder.SetDBNow(tHealthCodeEntity.FieldModifiedOn);
            // Matches on the entity's Id, so an unset Id changes no row.
            sqlBuilder.SetWhere(tHealthCodeEntity.FieldId, tHealthCodeEntity.Id);
            return sqlBuilder.EndUpdate();
        }
        #endregion

        #region private void SetEntity(SQLBuilder sqlBuilder, tHealthCodeEntity tHealthCodeEntity)
        /// <summary>
        /// Shared by insert and update so both write the same column list; Id and the create and
        /// modify stamps are set by the callers.
        /// </summary>
        private void SetEntity(SQLBuilder sqlBuilder, tHealthCodeEntity tHealthCodeEntity)
        {
			sqlBuilder.SetValue(tHealthCodeEntity.FieldCode, tHealthCodeEntity.Code);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldName, tHealthCodeEntity.Name);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldCardno, tHealthCodeEntity.Cardno);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldKind_No, tHealthCodeEntity.Kind_No);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldIDNumber, tHealthCodeEntity.IDNumber);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldIDName, tHealthCodeEntity.IDName);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldCertificateType, tHealthCodeEntity.CertificateType);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldOrderno, tHealthCodeEntity.Orderno);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldPaidtype, tHealthCodeEntity.Paidtype);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldPdate, tHealthCodeEntity.Pdate);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldBodate, tHealthCodeEntity.Bodate);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldEnabled, tHealthCodeEntity.Enabled);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldDeletionStateCode, tHealthCodeEntity.DeletionStateCode);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldSortCode, tHealthCodeEntity.SortCode);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldDescription, tHealthCodeEntity.Description);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldSocialNM, tHealthCodeEntity.SocialNM);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldHCode, tHealthCodeEntity.HCode);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldGetHCodetime, tHealthCodeEntity.GetHCodetime);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldHstate, tHealthCodeEntity.Hstate);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldHColor, tHealthCodeEntity.HColor);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldChecktime, tHealthCodeEntity.Checktime);
			sqlBuilder.SetValue(tHealthCodeEntity.FieldDeviceno, tHealthCodeEntity.Deviceno);
        }
        #endregion

        #region public int Delete(int id)
        public int Delete(int id)
        {
             // Deletes by matching the Id column through the base class's key-value Delete.
             return Delete(new KeyValuePair<string, object>(tHealthCodeEntity.FieldId, id));
        }
        #endregion

        #region 添加日志

        #region public string GetUpdateLog(tHealthCodeEntity newEntity)
        /// <summary>
        /// 添加日志, 用户与业务相关，因此在应用类中处理
        /// </summary>
        public string GetUpdateLog(tHealthCodeEntity newEntity)
		{
			// Reloads the stored row by the new entity's Id, which must be set because its text
			// goes through int.Parse.
			tHealthCodeEntity oldEntity = this.GetEntity(newEntity.Id.ToString());
			StringBuilder result = new StringBuilder();
			// A subclass instance on the new side, or Equals returning true, skips the loop and
			// yields an empty string.
			if (oldEntity.GetType() == newEntity.GetType() && !oldEntity.Equals(newEntity))
			{
				// 获得实体类类型对象
				Type t = typeof(tHealthCodeEntity);
				// 获得实体类的公共属性
				PropertyInfo[] pi = t.GetProperties();
				for (int i = 0; i < pi.Length; i++)
				{
					// 获得属性值
					object oldValue = pi[i].GetValue(oldEntity, null);
					// Each public property of the entity type is read from both objects, and the
					// BuildUpdateLog text is appended in the order reflection lists them.
					object newValue = pi[i].GetValue(newEntity, null);
					// 添加日志
					result.Append(this.BuildUpdateLog(pi[i].Name, newEntity.GetPropertyName(pi[i].Name), oldValue, newValue));
				}
			}
			return result.ToString();
		}
        #endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        /// <summary>
        /// 添加日志
        /// </summary>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
		{
			tHealthCodeEntity entity = new tHealthCodeEntity();
			// The old value comes from storage by id and key, while the empty entity only supplies
			// the display name, so the key must be valid as both a column name and a property
			// name.
			object oldValue = this.GetProperty(id, parameter.Key);
			object newValue = parameter.Value;
			return this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue);
		}
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        /// <summary>
        /// 添加日志
        /// </summary>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
		{
			tHealthCodeEntity entity = this.GetEntity(id);
			StringBuilder result = new StringBuilder();
			foreach (KeyValuePair<string, object> parameter in parameters)
			{
				// The row is loaded once for all keys; a key that is not a public property name
				// makes GetProperty return null, and the GetValue call then throws
				// NullReferenceException.
				object oldValue = entity.GetType().GetProperty(parameter.Key).GetValue(entity, null);
				object newValue = parameter.Value;
				result.Append(this.BuildUpdateLog(parameter.Key, entity.GetPropertyName(parameter.Key), oldValue, newValue));
			}
			return result.ToString();
		}
        #endregion

        #endregion

        //代码生成器自动生成请不要修改 ---- 结束

    }
}
