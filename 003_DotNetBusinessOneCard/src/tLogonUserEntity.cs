/*
 * Holds one record of the tLogonUser table, a login account with code, name, user name, password,
 * enabled and deletion flags and audit columns, as a serializable object of nullable properties.
 * Apart from the plain setters, values enter through the two GetFrom overloads. These read fifteen
 * columns by the names kept in public static Field strings and convert them with BaseBusinessLogic
 * helpers. The DataRow, IDataReader and DataTable constructors forward to GetFrom or GetSingle,
 * and GetList runs the DataRow path once per row. The class only copies values in; nothing shown
 * here writes back to the table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{	
	/// <summary>
	/// tLogonUserEntity
    /// 登录用户 (BaseEntity)
	/// </summary>
	[Serializable]
    public class tLogonUserEntity : BaseEntity
    {
        /// <summary>
        /// tLogonUserEntity
        /// </summary>
        public tLogonUserEntity()
		{}
        
        #region Model
        
        /// <summary>
        /// Nullable like the other fields, even though the column summary does not mark Id as
        /// allowing nulls. An object built with the parameterless constructor keeps a null Id until
        /// the setter or GetFrom assigns one.
        /// </summary>
        private int? _id; 
        /// <summary>
        /// 主键
        /// 数据库字段信息: Id int(10,0), 默认值[((0))]
        /// </summary>
        [ColumnAttribute("Id","主键")]
        public int? Id
        {
            get{ return _id; }
            set{ _id = value; }
        }
        
        private string _code; 
        /// <summary>
        /// 编号
        /// 数据库字段信息: Code nvarchar(100,0), 允许空
        /// </summary>
        [ColumnAttribute("Code","编号")]
        public string Code
        {
            get{ return _code; }
            set{ _code = value; }
        }
        
        private string _name; 
        /// <summary>
        /// 名称
        /// 数据库字段信息: Name nvarchar(100,0), 允许空
        /// </summary>
        [ColumnAttribute("Name","名称")]
        public string Name
        {
            get{ return _name; }
            set{ _name = value; }
        }
        
        private string _username; 
        /// <summary>
        /// 登录名
        /// 数据库字段信息: UserName nvarchar(100,0), 允许空
        /// </summary>
        [ColumnAttribute("UserName","登录名")]
        public string UserName
        {
            get{ return _username; }
            set{ _username = value; }
        }
        
        /// <summary>
        /// Carries the Password column exactly as ConvertToString returns it. This class only
        /// stores the value and compares or transforms nothing.
        /// </summary>
        private string _password; 
        /// <summary>
        /// 登录密码
        /// 数据库字段信息: Password nvarchar(100,0), 允许空
        /// </summary>
        [ColumnAttribute("Password","登录密码")]
        public string Password
        {
            get{ return _password; }
            set{ _password = value; }
        }
        
        /// <summary>
        /// Enabled and the DeletionStateCode field below are raw integers. This class gives them no
        /// named values and accepts any integer or null.
        /// </summary>
        private int? _enabled; 
        /// <summary>
        /// 有效
        /// 数据库字段信息: Enabled int(10,0), 允许空
        /// </summary>
        [ColumnAttribute("Enabled","有效")]
        public int? Enabled
        {
            get{ return _enabled; }
            set{ _enabled = value; }
        }
        
        private int? _deletionstatecode; 
        /// <summary>
        /// 删除标记
        /// 数据库字段信息: DeletionStateCode int(10,0), 允许空
        /// </summary>
        [ColumnAttribute("DeletionStateCode","删除标记")]
        public int? DeletionStateCode
        {
            get{ return _deletionstatecode; }
            set{ _deletionstatecode = value; }
        }

        private int? _sortcode; 
        /// <summary>
        /// 排序码
        /// 数据库字段信息: SortCode int(10,0), 允许空
        /// </summary>
        [ColumnAttribute("SortCode","排序码")]
        public int? SortCode
        {
            get{ return _sortcode; }
            set{ _sortcode = value; }
        }

        private string _description; 
        /// <summary>
        /// 备注
        /// 数据库字段信息: Description nvarchar(1000,0), 允许空
        /// </summary>
        [ColumnAttribute("Description","备注")]
        public string Description
        {
            get{ return _description; }
            set{ _description = value; }
        }
        
        private DateTime? _createon; 
        /// <summary>
        /// 创建日期
        /// 数据库字段信息: CreateOn datetime(23,3), 允许空
        /// </summary>
        [ColumnAttribute("CreateOn","创建日期")]
        public DateTime? CreateOn
        {
            get{ return _createon; }
            set{ _createon = value; }
        }
        
        private string _createuserid; 
        /// <summary>
        /// 创建用户主键
        /// 数据库字段信息: CreateUserId nvarchar(50,0), 允许空
        /// </summary>
        [ColumnAttribute("CreateUserId","创建用户主键")]
        public string CreateUserId
        {
            get{ return _createuserid; }
            set{ _createuserid = value; }
        }
        
        private string _createby; 
        /// <summary>
        /// 创建用户
        /// 数据库字段信息: CreateBy nvarchar(50,0), 允许空
        /// </summary>
        [ColumnAttribute("CreateBy","创建用户")]
        public string CreateBy
        {
            get{ return _createby; }
            set{ _createby = value; }
        }
        
        private DateTime? _modifiedon; 
        /// <summary>
        /// 修改日期
        /// 数据库字段信息: ModifiedOn datetime(23,3), 允许空
        /// </summary>
        [ColumnAttribute("ModifiedOn","修改日期")]
        public DateTime? ModifiedOn
        {
            get{ return _modifiedon; }
            set{ _modifiedon = value; }
        }
        
        private string _modifieduserid; 
        /// <summary>
        /// 修改用户主键
        /// 数据库字段信息: ModifiedUserId nvarchar(50,0), 允许空
        /// </summary>
        [ColumnAttribute("ModifiedUserId","修改用户主键")]
        public string ModifiedUserId
        {
            get{ return _modifieduserid; }
            set{ _modifieduserid = value; }
        }
        
        private string _modifiedby; 
        /// <summary>
        /// 修改用户
        /// 数据库字段信息: ModifiedBy nvarchar(50,0), 允许空
        /// </summary>
        [ColumnAttribute("ModifiedBy","修改用户")]
        public string ModifiedBy
        {
            get{ return _modifiedby; }
            set{ _modifiedby = value; }
        }
        
        #endregion Model

        #region 拓展方法
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public tLogonUserEntity(DataRow dataRow)
        {
            // Fills all fifteen properties from the row. The row's table must have every column
            // named by the Field strings, because the DataRow indexer throws ArgumentException for
            // an unknown column name.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public tLogonUserEntity(IDataReader dataReader)
        {
            // Maps the reader's current record, so Read must already have returned true. The
            // reader is neither advanced nor closed here, which lets a caller loop with while
            // (reader.Read()) and build one entity per record.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public tLogonUserEntity(DataTable dataTable)
        {
            // A null or empty table makes GetSingle return null, which this constructor ignores.
            // The result is an object with every property null, so a missing row shows only as,
            // for example, a null Id.
            GetSingle(dataTable);
        }
        
        /// <summary>
        /// GetSingle
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public tLogonUserEntity GetSingle(DataTable dataTable)
        {
            // Checks for null before Rows.Count so a null table never reaches the Rows property.
            // An empty table returns null without touching any field.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // Stops after the first row. If two rows match, say for a repeated UserName, only
                // the first row's values are kept.
                break;
            }
            // Returns this, the instance that was just filled, not a new object.
            return this;
        }
        /// <summary>
        /// GetList
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public List<tLogonUserEntity> GetList(DataTable dataTable)
        {
            // Does not use this instance's own values; each row becomes a new entity. An empty
            // table returns an empty list, and a null table is not checked, so the argument must
            // be non-null for dataTable.Rows to be read.
            List<tLogonUserEntity> listEntity = new List<tLogonUserEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                listEntity.Add(new tLogonUserEntity(dataRow));
            }

            return listEntity;
        }

        /// <summary>
        /// GetFrom
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public tLogonUserEntity GetFrom(DataRow dataRow)
        {
            // Every property is replaced from its column, so reusing one object for a second row
            // leaves no value from the first. Column names come from the static Field strings
            // shared by all instances, and the fifteen assignments can run in any order.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            UserName = BaseBusinessLogic.ConvertToString(dataRow[FieldUserName]);
            Password = BaseBusinessLogic.ConvertToString(dataRow[FieldPassword]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this allows chaining such as new tLogonUserEntity().GetFrom(row).UserName.
            return this;
        }

        /// <summary>
        /// GetFrom
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public tLogonUserEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload field for field. When a column is added, both overloads
            // and the Field list need the new entry, or rows and readers will fill the object
            // differently.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            UserName = BaseBusinessLogic.ConvertToString(dataReader[FieldUserName]);
            Password = BaseBusinessLogic.ConvertToString(dataReader[FieldPassword]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            return this;
        }


        #endregion
		
		#region 构建表字段信息		

		/// <summary>
		/// 实体类所对应的数据库的表名
		/// </summary>
		[NonSerialized]
	    public static string TableName="tLogonUser";
		/// <summary>
		/// Id
		/// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
		/// <summary>
		/// Code
		/// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
		/// <summary>
		/// Name
		/// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
		/// <summary>
		/// UserName
		/// </summary>
        [NonSerialized]
        public static string FieldUserName = "UserName";
		/// <summary>
		/// Password
		/// </summary>
        [NonSerialized]
        public static string FieldPassword = "Password";
		/// <summary>
		/// Enabled
		/// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
		/// <summary>
		/// DeletionStateCode
		/// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
		/// <summary>
		/// SortCode
		/// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
		/// <summary>
		/// Description
		/// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
		/// <summary>
		/// CreateOn
		/// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
		/// <summary>
		/// CreateUserId
		/// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
		/// <summary>
		/// CreateBy
		/// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
		/// <summary>
		/// ModifiedOn
		/// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
		/// <summary>
		/// ModifiedUserId
		/// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
		/// <summary>
		/// ModifiedBy
		/// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
		#endregion		
    }
}
