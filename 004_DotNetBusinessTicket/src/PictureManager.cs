/*
 * Maps picture records between PictureEntity objects and a database table, using SQLBuilder for
 * inserts and updates and BaseManager's filtered reads and deletes. The Add and Update methods
 * simply call AddEntity and UpdateEntity, which share SetEntity for the business columns and then
 * add audit columns from UserInfo. AddEntity chooses how the Id is produced from the Identity and
 * ReturnId flags and the database type. The GetUpdateLog overloads reload the stored picture and
 * combine BuildUpdateLog output for each compared value.
 */
using System;
using System.Text;
using System.Data;

using DotNet.Utilities;
using System.Collections.Generic;

namespace DotNet.Business.Ticket
{
	/// <summary>
	/// 图片操作类
	/// </summary>
	public class PictureManager : BaseManager, IBaseManager
	{
        #region 构造函数
        public PictureManager()
		{
			// Defaults the table to PictureEntity's table and the key column to Id. Constructors
			// calling this() pick up both.
			CurrentTableName = PictureEntity.TableName;
			PrimaryKey = "Id";
		}

	    /// <summary>
	    /// This constructor does not call this(), so only the table name is set and this class
	    /// leaves PrimaryKey unassigned.
	    /// </summary>
	    public PictureManager(string tableName)
        {
			CurrentTableName = tableName;
	    }

		public PictureManager(IDbHelper dbHelper) : this()
		{
			DbHelper = dbHelper;
		}

        public PictureManager(BaseUserInfo userInfo) : this()
        {
            UserInfo = userInfo;
        }

        public PictureManager(IDbHelper dbHelper, BaseUserInfo userInfo) : this(dbHelper)
        {
            UserInfo = userInfo;
        }

        /// <summary>
        /// The chained constructors run first and set the default table and Id key, and tableName
        /// then replaces the table name.
        /// </summary>
        public PictureManager(IDbHelper dbHelper, BaseUserInfo userInfo, string tableName) : this(dbHelper, userInfo)
        {
            CurrentTableName = tableName;
        }
		#endregion

		#region public string Add(PictureEntity pictureEntity) 新增对象
        /// <summary>
        /// 新增对象
        /// </summary>
        /// <param name="pictureEntity">对象实体</param>
		public string Add(PictureEntity pictureEntity)
		{
			return AddEntity(pictureEntity);
		}

        /// <summary>
        /// 新增对象
        /// </summary>
        /// <param name="pictureEntity">对象实体</param>
        /// <param name="identity">是否自增</param>
        /// <param name="returnId">是否返回主键</param>
        public string Add(PictureEntity pictureEntity, bool identity, bool returnId)
        {
            // Stored on the manager, so these flags also govern later Add calls made on this
            // instance.
            Identity = identity;
            ReturnId = returnId;
            return AddEntity(pictureEntity);
        }
		#endregion

		#region public int Update(PictureEntity pictureEntity) 修改对象
        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="pictureEntity">对象实体</param>
		public int Update(PictureEntity pictureEntity)
		{
			return UpdateEntity(pictureEntity);
		}
		#endregion

        #region public PictureEntity GetEntity(string id) 凭ID获取对象
        /// <summary>
        /// 凭ID获取对象
        /// </summary>
        /// <param name="id">ID值</param>
        /// <returns>对象实体</returns>
        public PictureEntity GetEntity(string id)
        {
            // int.Parse throws for null, non-numeric or out-of-range text, so only decimal integer
            // ids are accepted.
            return GetEntity(int.Parse(id));
        }
        #endregion

		#region public PictureEntity GetEntity(int id) 凭ID获取对象
        /// <summary>
        /// 凭ID获取对象
        /// </summary>
        /// <param name="id">ID值</param>
        /// <returns>对象实体</returns>
		public PictureEntity GetEntity(int id)
		{
			// Fetches rows where Id equals the value and builds the entity from the returned
			// DataTable.
			PictureEntity pictureEntity = new PictureEntity(GetDataTable(new KeyValuePair<string, object>(PictureEntity.FieldId, id)));
			return pictureEntity;
		}
		#endregion

        #region public PictureEntity GetEntityByCode(string code) 凭编码获取对象
        /// <summary>
        /// 凭编码获取对象
        /// </summary>
        /// <param name="code">编码</param>
        /// <returns>对象实体</returns>
        public PictureEntity GetEntityByCode(string code)
        {
            // Same fetch as by Id, but filtered on the Code column.
            PictureEntity pictureEntity = new PictureEntity(GetDataTable(new KeyValuePair<string, object>(PictureEntity.FieldCode, code)));
            return pictureEntity;
        }
        #endregion

        #region public string AddEntity(PictureEntity pictureEntity) 新增对象
        /// <summary>
        /// 新增对象
        /// </summary>
        /// <param name="pictureEntity">对象实体</param>
		public string AddEntity(PictureEntity pictureEntity)
		{
            // Returned at the end. It is filled only by an Oracle or Firebird sequence draw or by
            // the SQL Server or MySQL EndInsert result.
            string newID = string.Empty;

            // A SortCode of null or 0 is replaced by the next number from BaseClass.GetSequence,
            // which uses its own user-center connection.
            if (pictureEntity.SortCode == null || pictureEntity.SortCode == 0)
            {
                pictureEntity.SortCode = BaseClass.GetSequence(CurrentTableName);
            }

            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper, Identity, ReturnId);
			sqlBuilder.BeginInsert(CurrentTableName, PictureEntity.FieldId);
            // With Identity off, the caller-supplied Id is inserted as it is.
            if (!Identity)
            {
				sqlBuilder.SetValue(PictureEntity.FieldId, pictureEntity.Id); //主键
            }
            else
            {
                // Identity on with ReturnId off, on Oracle or Firebird: the key is a sequence
                // expression on SEQ_ plus the upper-cased table name, such as SEQ_PICTURE.NEXTVAL
                // on Oracle or NEXT VALUE FOR SEQ_PICTURE on Firebird, and no id is returned.
                if (!ReturnId && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Firebird))
                {
                    if (DbHelper.CurrentDbType == CurrentDbType.Oracle)
                    {
						sqlBuilder.SetFormula(PictureEntity.FieldId, "SEQ_" + CurrentTableName.ToUpper() + ".NEXTVAL ");
                    }
                    if (DbHelper.CurrentDbType == CurrentDbType.Firebird)
                    {
						sqlBuilder.SetFormula(PictureEntity.FieldId, "NEXT VALUE FOR SEQ_" + CurrentTableName.ToUpper());
                    }
                }
                else
                {
                    // True only for Identity plus ReturnId on Oracle or Firebird. Any other
                    // database type inserts no Id here.
                    if (Identity && (DbHelper.CurrentDbType == CurrentDbType.Oracle || DbHelper.CurrentDbType == CurrentDbType.Firebird))
                    {
                        // A null Id is drawn from BaseSequenceManager on DbHelper and assigned to
                        // the caller's entity. Drawing "7" sets Id to 7, inserts 7 and returns
                        // "7". A preset Id is inserted and newID stays empty.
                        if (pictureEntity.Id == null)
                        {
                            if (string.IsNullOrEmpty(newID))
                            {
                                BaseSequenceManager sequenceManager = new BaseSequenceManager(DbHelper, Identity);
                                newID = sequenceManager.GetSequence(CurrentTableName);
                            }
                            pictureEntity.Id = int.Parse(newID);
                        }
						sqlBuilder.SetValue(PictureEntity.FieldId, pictureEntity.Id); //主键, 新插入的时候， 这个Id是返回的最大的id。
                    }
                }
            }
			SetEntity(sqlBuilder, pictureEntity);
			//新增
            if (UserInfo != null)
            {
			    sqlBuilder.SetValue(PictureEntity.FieldCreateUserId, UserInfo.Id);
				sqlBuilder.SetValue(PictureEntity.FieldCreateBy, UserInfo.RealName);
            }
			// SetDBNow fills CreateOn on every insert, even when UserInfo is null and the user
			// columns are omitted.
			sqlBuilder.SetDBNow(PictureEntity.FieldCreateOn);
            //修改
            if (UserInfo != null)
            {
				sqlBuilder.SetValue(PictureEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(PictureEntity.FieldModifiedBy, UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(PictureEntity.FieldModifiedOn);
            // Only SQL Server or MySQL with Identity keep EndInsert's value, converted to text, as
            // the returned id.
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

		#region public int UpdateEntity(PictureEntity pictureEntity) 修改对象
        /// <summary>
        /// 修改对象
        /// </summary>
        /// <param name="pictureEntity">对象实体</param>
		public int UpdateEntity(PictureEntity pictureEntity)
		{
            // No key logic is needed for an update, so the builder gets DbHelper only.
            SQLBuilder sqlBuilder = new SQLBuilder(DbHelper);
			sqlBuilder.BeginUpdate(CurrentTableName);
			// Every business column is rewritten from the entity, not only changed ones, and the
			// Create columns are left alone.
			SetEntity(sqlBuilder, pictureEntity);
			//修改
            if (UserInfo != null)
            {
				sqlBuilder.SetValue(PictureEntity.FieldModifiedUserId, UserInfo.Id);
				sqlBuilder.SetValue(PictureEntity.FieldModifiedBy, UserInfo.RealName);
            }
			sqlBuilder.SetDBNow(PictureEntity.FieldModifiedOn);
			sqlBuilder.SetWhere(PictureEntity.FieldId, pictureEntity.Id);
			return sqlBuilder.EndUpdate();
		}
		#endregion

		#region private void SetEntity(SQLBuilder sqlBuilder, PictureEntity pictureEntity) 设置对象实体
        /// <summary>
        /// 设置对象实体
        /// </summary>
        /// <param name="sqlBuilder">SQLBuilder</param>
        /// <param name="pictureEntity">对象实体</param>
		private void SetEntity(SQLBuilder sqlBuilder, PictureEntity pictureEntity)
		{
            // Shared by insert and update, so a new PictureEntity field is saved only after a line
            // for it is added here. Only the file extension is stored among these columns.
            sqlBuilder.SetValue(PictureEntity.FieldCode, pictureEntity.Code); // 编号
            sqlBuilder.SetValue(PictureEntity.FieldCompanyId, pictureEntity.CompanyId); // 公司ID
            sqlBuilder.SetValue(PictureEntity.FieldQuoteCode, pictureEntity.QuoteCode); // 所属ID
            sqlBuilder.SetValue(PictureEntity.FieldMain, pictureEntity.Main); // 题头图
            sqlBuilder.SetValue(PictureEntity.FieldFileExt, pictureEntity.FileExt); // 扩展名
            sqlBuilder.SetValue(PictureEntity.FieldSortCode, pictureEntity.SortCode); // 显示顺序
            sqlBuilder.SetValue(PictureEntity.FieldDeletionStateCode, pictureEntity.DeletionStateCode); // 删除标记
            sqlBuilder.SetValue(PictureEntity.FieldEnabled, pictureEntity.Enabled); // 有效
            sqlBuilder.SetValue(PictureEntity.FieldDescription, pictureEntity.Description); // 说明
		}
		#endregion

        #region public int Delete(int id) 删除对象
        /// <summary>
        /// 删除对象
        /// </summary>
        /// <param name="id">ID值</param>
        public int Delete(int id)
        {
            // Deletes via BaseManager with an Id filter and returns its integer result.
            return Delete(new KeyValuePair<string, object>(PictureEntity.FieldId, id));
        }
        #endregion 

        #region public string GetUpdateLog(PictureEntity newEntity) 修改日志
		/// <summary>
        /// 修改日志
		/// </summary>
        /// <param name="newEntity">新对象</param>
        public string GetUpdateLog(PictureEntity newEntity)
		{
			// Reloads the stored picture by passing the new entity's Id as text to
			// GetEntity(string).
			PictureEntity oldEntity = GetEntity(newEntity.Id.ToString());
			StringBuilder result = new StringBuilder();
			// An empty string results when the runtime types differ or Equals reports no
			// difference.
			if (oldEntity.GetType() == newEntity.GetType())
			{
				if (!oldEntity.Equals(newEntity))
				{
					// Iterates the public properties of PictureEntity in GetProperties order,
					// which is not guaranteed, and appends BuildUpdateLog text for each.
					System.Reflection.PropertyInfo[] properyInfos = typeof(PictureEntity).GetProperties();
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
            // The key is used as a stored column name for GetProperty, unlike the list overload,
            // which treats keys as entity property names.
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
            // Each key must name a public PictureEntity property, or GetProperty returns null and
            // GetValue throws. An empty list gives an empty string.
            PictureEntity oldEntity = GetEntity(id);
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
