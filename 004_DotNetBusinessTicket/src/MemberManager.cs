/*
 * Maps member records between MemberEntity objects and a database table. Inserts and updates are
 * built with SQLBuilder, and reads and deletes go through the filtered GetDataTable, GetProperty
 * and Delete calls of BaseManager. Add and Update only forward to AddEntity and UpdateEntity. Both
 * of those write the business columns through the private SetEntity, then stamp the modify audit
 * columns, and AddEntity also stamps the create columns. AddEntity decides how the Id column is
 * filled from the Identity and ReturnId settings and the database type. The GetUpdateLog overloads
 * load the stored record and hand old and new values to BuildUpdateLog, joining the returned
 * pieces.
 */
using System;
using System.Text;
using System.Data;

using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.Ticket
{
	/// <summary>
	/// 用户操作类
	/// </summary>
	public class MemberManager : BaseManager, IBaseManager
	{
        #region 构造函数
        public MemberManager()
		{
			// Default setup: the table name comes from MemberEntity and the key column is named
			// Id. Every constructor that chains through this() inherits both.
			CurrentTableName = MemberEntity.TableName;
			PrimaryKey = "Id";
		}

	    /// <summary>
	    /// This constructor does not chain to the parameterless one, so only the table name is set
	    /// here and PrimaryKey is not assigned by this class.
	    /// </summary>
	    public MemberManager(string tableName)
        {
			CurrentTableName = tableName;
	    }

		public MemberManager(IDbHelper dbHelper) : this()
		{
			DbHelper = dbHelper;
		}

        public MemberManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        public MemberManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// The chain runs this() first and then this(dbHelper), so the default table name is
        /// assigned and then replaced by tableName, while PrimaryKey stays Id.
        /// </summary>
        public MemberManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }
		#endregion

		#region public string Add(MemberEntity memberEntity) 新增对象
        /// <summary>
        /// 新增对象
        /// </summary>
        /// <param name="memberEntity">对象实体</param>
		public string Add(MemberEntity memberEntity)
		{
			return AddEntity(memberEntity);
		}

        /// <summary>
        /// 新增对象
        /// </summary>
        /// <param name="memberEntity">对象实体</param>
        /// <param name="identity">是否自增</param>
        /// <param name="returnId">是否返回主键</param>
        public string Add(MemberEntity memberEntity, bool identity, bool returnId)
        {
            // Identity and ReturnId are assigned to the manager rather than passed to AddEntity,
            // so they stay in effect for later Add calls on this same instance.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(memberEntity);
        }
		#endregion

		#region public int Update(MemberEntity memberEntity) 修改对象
        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="memberEntity">对象实体</param>
		public int Update(MemberEntity memberEntity)
		{
			return UpdateEntity(memberEntity);
		}
		#endregion

        #region public MemberEntity GetEntity(string id) 凭ID获取对象
        /// <summary>
        /// 凭ID获取对象
        /// </summary>
        /// <param name="id">ID值</param>
        /// <returns>对象实体</returns>
        public MemberEntity GetEntity(string id)
        {
            // int.Parse throws on null, non-numeric or out-of-range text, so this overload accepts
            // only a plain decimal id.
            return GetEntity(int.Parse(id));
        }
        #endregion

		#region public MemberEntity GetEntity(int id) 凭ID获取对象
        /// <summary>
        /// 凭ID获取对象
        /// </summary>
        /// <param name="id">ID值</param>
        /// <returns>对象实体</returns>
		public MemberEntity GetEntity(int id)
		{
			// Filters the table on the Id column and hands the resulting DataTable to the
			// MemberEntity constructor, which maps the row into fields.
			MemberEntity memberEntity = new MemberEntity(GetDataTable(new KeyValuePair<string, object>(MemberEntity.FieldId, id)));
			return memberEntity;
		}
		#endregion

        #region public MemberEntity GetEntityByCode(string code) 凭编码获取对象
        /// <summary>
        /// 凭编码获取对象
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>对象实体</returns>
        public MemberEntity GetEntityByCode(string code)
        {
            // Same lookup as GetEntity(int), but filtered on the Code column instead of Id.
            MemberEntity memberEntity = new MemberEntity(GetDataTable(new KeyValuePair<string, object>(MemberEntity.FieldCode, code)));
            return memberEntity;
        }
        #endregion

        #region public string AddEntity(MemberEntity memberEntity) 新增对象
        /// <summary>
        /// 新增对象
        /// </summary>
        /// <param name="memberEntity">对象实体</param>
		public string AddEntity(MemberEntity memberEntity)
		{
            // newID stays empty unless one of two things happens: a sequence value is drawn for
            // Oracle or Firebird, or SQL Server or MySQL hands back a result from EndInsert. This
            // value is what the method returns.
            string newID = string.Empty;

            // A SortCode of null or 0 counts as unset and is replaced with the next number for
            // this table. That number comes from BaseClass.GetSequence, which opens its own
            // user-center connection instead of using DbHelper.
            if (memberEntity.SortCode == null || memberEntity.SortCode == 0)
            {
                memberEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, MemberEntity.FieldId);
            // Without Identity the caller owns the key, and whatever Id the entity carries is
            // written as the Id column.
            if (!Identity)
            {
				sqlBuilder.SetValue(MemberEntity.FieldId, memberEntity.Id); //主键
            }
            else
            {
                // This branch covers Identity without ReturnId on Oracle or Firebird. The Id
                // column gets a SQL expression on a sequence named SEQ_ plus the upper-cased table
                // name, so the database fills the key and no id is returned. For a table named
                // member this is SEQ_MEMBER.NEXTVAL on Oracle and NEXT VALUE FOR SEQ_MEMBER on
                // Firebird.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Firebird))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
						sqlBuilder.SetFormula(MemberEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Firebird)
                    {
						sqlBuilder.SetFormula(MemberEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // Reached only with Identity set, and the test narrows it further to Oracle or
                    // Firebird with ReturnId set. Any other database type writes no Id here and
                    // leaves the key to the database.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Firebird))
                    {
                        // A null Id is drawn from BaseSequenceManager on this manager's DbHelper
                        // and written back into the caller's entity. For example, a sequence text
                        // of "42" sets Id to 42, writes 42 to the column and makes AddEntity
                        // return "42". An Id that is already set is written as it is, and newID
                        // stays empty.
                        if (memberEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(newID))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                newID = sequenceManager.GetSequence(CurrentTableName);
                            }
                            memberEntity.Id = int.Parse(newID);
                        }
						sqlBuilder.SetValue(MemberEntity.FieldId, memberEntity.Id); //主键, 新插入的时候， 这个Id是返回的最大的id。
                    }
                }
            }
			SetEntity(sqlBuilder, memberEntity);
			//新增
            if (UserInfo != null)
            {
			    sqlBuilder.SetValue(MemberEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(MemberEntity.FieldCreateBy, UserInfo.RealName);
            }
			// CreateOn is set through SetDBNow whether or not UserInfo is present. Without a user,
			// only the user id and name columns are left out.
			sqlBuilder.SetDBNow(MemberEntity.FieldCreateOn);
            //修改
            if (UserInfo != null)
            {
				sqlBuilder.SetValue(MemberEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(MemberEntity.FieldModifiedBy, UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(MemberEntity.FieldModifiedOn);
            // Only SQL Server and MySQL with Identity use the value EndInsert returns, converted
            // to text and returned as the new id. On every other path that value is dropped and
            // newID keeps what was set above.
            if (Identity && (DbHelper.CurrentDbType == CurrentDbType.SqlServer || DbHelper.CurrentDbType == CurrentDbType.MySql))
            {
                newID = sqlBuilder.EndInsert().ToString();
            }
            else
            {
                sqlBuilder.EndInsert();
            }
            return newID;
		}
		#endregion

		#region public int UpdateEntity(MemberEntity memberEntity) 修改对象
        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="memberEntity">对象实体</param>
		public int UpdateEntity(MemberEntity memberEntity)
		{
            // The builder is created without the Identity and ReturnId flags, because an update
            // never assigns a key.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			// SetEntity writes the same full column set as on insert, so an update replaces every
			// business column with the entity's values, not only the changed ones. The Create
			// columns are not touched.
			SetEntity(sqlBuilder, memberEntity);
			//修改
            if (UserInfo != null)
            {
				sqlBuilder.SetValue(MemberEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(MemberEntity.FieldModifiedBy, UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(MemberEntity.FieldModifiedOn);
			// The row to change is picked by the entity's Id, and the method passes on the integer
			// that EndUpdate returns.
			sqlBuilder.SetWhere(MemberEntity.FieldId, memberEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		#endregion

		#region private void SetEntity(SQLBuilder sqlBuilder, MemberEntity memberEntity) 设置对象实体
        /// <summary>
        /// 设置对象实体
        /// </summary>
        /// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="memberEntity">对象实体</param>
		private void SetEntity(SQLBuilder sqlBuilder, MemberEntity memberEntity)
		{
            // This one column list feeds both insert and update, so a new MemberEntity field is
            // persisted only once a SetValue line for it is added here.
            sqlBuilder.SetValue(MemberEntity.FieldCode, memberEntity.Code); // 编号
            sqlBuilder.SetValue(MemberEntity.FieldCompanyId, memberEntity.CompanyId); // 公司ID
            sqlBuilder.SetValue(MemberEntity.FieldMobile, memberEntity.Mobile); // 联系方式
            sqlBuilder.SetValue(MemberEntity.FieldName, memberEntity.Name); // 姓名
            sqlBuilder.SetValue(MemberEntity.FieldSex, memberEntity.Sex); // 性别
            sqlBuilder.SetValue(MemberEntity.FieldPassword, memberEntity.Password); // 登陆密码
            sqlBuilder.SetValue(MemberEntity.FieldIDcard, memberEntity.IDcard); // 身份证号
            sqlBuilder.SetValue(MemberEntity.FieldEMail, memberEntity.EMail); // 邮箱地址
            sqlBuilder.SetValue(MemberEntity.FieldLoginNum, memberEntity.LoginNum); // 登陆次数
            sqlBuilder.SetValue(MemberEntity.FieldLastLoginTime, memberEntity.LastLoginTime); // 上次登陆时间
            sqlBuilder.SetValue(MemberEntity.FieldValidateCode, memberEntity.ValidateCode); // 验证码
            sqlBuilder.SetValue(MemberEntity.FieldSortCode, memberEntity.SortCode); // 显示顺序
            sqlBuilder.SetValue(MemberEntity.FieldDeletionStateCode, memberEntity.DeletionStateCode); // 删除标记
            sqlBuilder.SetValue(MemberEntity.FieldEnabled, memberEntity.Enabled); // 有效
            sqlBuilder.SetValue(MemberEntity.FieldDescription, memberEntity.Description); // 说明
		}
		#endregion

        #region public int Delete(int id) 删除对象
        /// <summary>
        /// 删除对象
        /// </summary>
        /// <param name="id">ID值</param>
        public int Delete(int id)
        {
            // Deletes through BaseManager with a filter on the Id column and passes its integer
            // result through.
            return Delete(new KeyValuePair<string, object>(MemberEntity.FieldId, id));
        }
        #endregion 

        #region public string GetUpdateLog(MemberEntity newEntity) 修改日志
		/// <summary>
        /// 修改日志
		/// </summary>
        /// <param name="newEntity">新对象</param>
        public string GetUpdateLog(MemberEntity newEntity)
		{
			// The stored record is reloaded by turning Id into text and passing it to
			// GetEntity(string), so it is subject to that overload's parsing rules.
			MemberEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder result = new StringBuilder();
			// Returns an empty string when the runtime types differ or when Equals reports the two
			// entities equal. Only otherwise are properties compared one by one.
			if (oldEntity.GetType() == newEntity.GetType())
			{
				if (!oldEntity.Equals(newEntity))
				{
					// Walks every public property of MemberEntity itself, not of a runtime
					// subtype, and appends the BuildUpdateLog text for each one. The order follows
					// GetProperties, which reflection does not guarantee.
					System.Reflection.PropertyInfo[] properyInfos = typeof(MemberEntity).GetProperties();
					for (int i = 0; i < properyInfos.Length; i++)
					{
						object oldValue = properyInfos[i].GetValue(oldEntity, null);
						object newValue = properyInfos[i].GetValue(newEntity, null);
						result.Append(BuildUpdateLog(properyInfos[i].Name, oldValue, newValue));
					}
				}
			}
			return result.ToString();
		}
		#endregion

        #region public string GetUpdateLog(string id, KeyValuePair<string, object> parameter) 修改日志
        /// <summary>
        /// 获取修改的日志
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="parameter">一个值对</param>
        public string GetUpdateLog(string id, KeyValuePair<string, object> parameter)
        {
            // Here the key goes to BaseManager.GetProperty together with the id, so it names a
            // stored column. In the list overload below, the key names an entity property instead.
            object oldValue = GetProperty(id, parameter.Key);
            object newValue = parameter.Value;
            return BuildUpdateLog(parameter.Key, oldValue, newValue);
        }
        #endregion

        #region public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters) 修改日志
        /// <summary>
        /// 获取修改的日志
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="parameters">参数列表</param>
        public string GetUpdateLog(string id, List<KeyValuePair<string, object>> parameters)
        {
            // The record is loaded once and each old value is read by reflection, so every key
            // must match a public MemberEntity property name. A key that matches none makes
            // GetProperty return null, and the GetValue call then throws. An empty list yields an
            // empty string.
            MemberEntity oldEntity = GetEntity(id);
            StringBuilder result = new StringBuilder();
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                object oldValue = oldEntity.GetType().GetProperty(parameter.Key).GetValue(oldEntity, null);
                object newValue = parameter.Value;
                result.Append(BuildUpdateLog(parameter.Key, oldValue, newValue));
            }
            return result.ToString();
        }
        #endregion
	}
}
