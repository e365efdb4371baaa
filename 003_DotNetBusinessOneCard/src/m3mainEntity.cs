/*
 * Maps rows of the m3_main table onto a serializable entity with sixteen properties, one per
 * column. The constructors and public methods all end in the two GetFrom overloads, which read
 * columns by the static Field name strings and convert them through BaseBusinessLogic. GetSingle
 * fills the instance from a table's first row and signals a null or empty table by returning null;
 * GetList ignores the instance and returns one new entity per row. Adding a column means changing
 * the Field strings, a property and both GetFrom overloads together.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// m3main:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class m3mainEntity : BaseEntity
	{
	    #region  构造函数

		/// <summary>
		/// All sixteen properties start null until set directly or through GetFrom.
		/// </summary>
		public m3mainEntity()
		{
		}

		public m3mainEntity( DataRow dataRow)
        {
			// The row must contain every column named by the Field strings, since the DataRow
			// indexer throws on a missing name.
			GetFrom(dataRow);
        }

		/// <summary>
		///  构造函数
		/// </summary>
		/// <param name="dataReader">IDataReader</param>
		public m3mainEntity(IDataReader dataReader)
        {
			// Uses the reader's current record only, so Read must already have returned true; the
			// reader's position is left unchanged.
			GetFrom(dataReader);
        }

		/// <summary>
		///  构造函数
		/// </summary>
		/// <param name="dataTable">DataTable</param>
		public m3mainEntity(DataTable dataTable)
		{
			// The null GetSingle returns for a null or empty table is lost here, leaving every
			// property null.
			GetSingle(dataTable);
		}

		/// <summary>
		///  获取单体
		/// </summary>
		/// <param name="dataTable">DataTable</param>
		public m3mainEntity GetSingle(DataTable dataTable)
		{
			// Returning null rather than this lets callers tell a found row from none.
			if( dataTable == null || dataTable.Rows.Count == 0 ){
				return null;
			}

			// With a two-row table only row 0 is copied; the break below stops before row 1 could
			// overwrite it.
			foreach( DataRow dr in dataTable.Rows ){

				GetFrom(dr);
				break;
			}
			return this;
		}

		/// <summary>
		///  获取列表
		/// </summary>
		/// <param name="dataTable">DataTable</param>
		public  List<m3mainEntity> GetList(DataTable dataTable)
		{
			// Builds independent entities through the DataRow constructor and never touches this
			// instance; an empty table yields an empty list.
			List<m3mainEntity> Collection = new List<m3mainEntity>();

			foreach( DataRow dr in dataTable.Rows ){

				Collection.Add(new m3mainEntity(dr));
			}
			return Collection;
		}

		/// <summary>
		///  从DataRow对象中生成实体对象
		/// </summary>
		/// <param name="dataRow">DataRow</param>
		/// <returns>m3main实体</returns>
		public m3mainEntity GetFrom(DataRow dataRow)
        {
			// Sixteen columns copied by name, each through the converter matching its property
			// type; the IDataReader overload below must list the same columns.
			Id = BaseBusinessLogic.ConvertToInt( dataRow[FieldId] );
			Code = BaseBusinessLogic.ConvertToString( dataRow[FieldCode] );
			Name = BaseBusinessLogic.ConvertToString( dataRow[FieldName] );
			M_inuser = BaseBusinessLogic.ConvertToString( dataRow[FieldM_inuser] );
			Userid = BaseBusinessLogic.ConvertToString( dataRow[FieldUserid] );
			M_dt = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldM_dt] );
			SortCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldSortCode] );
			DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataRow[FieldDeletionStateCode] );
			Enabled = BaseBusinessLogic.ConvertToInt( dataRow[FieldEnabled] );
			Description = BaseBusinessLogic.ConvertToString( dataRow[FieldDescription] );
			CreateOn = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldCreateOn] );
			CreateUserId = BaseBusinessLogic.ConvertToString( dataRow[FieldCreateUserId] );
			CreateBy = BaseBusinessLogic.ConvertToString( dataRow[FieldCreateBy] );
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldModifiedOn] );
			ModifiedUserId = BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedUserId] );
			ModifiedBy = BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedBy] );
			return this;
        }

		/// <summary>
		///  从IDataReader对象中生成实体对象
		/// </summary>
		/// <param name="dataReader">IDataReader</param>
		/// <returns>m3main实体</returns>
		public m3mainEntity GetFrom(IDataReader dataReader)
        {
			// Mirrors the DataRow overload line for line, reading from the reader's current record
			// instead.
			Id = BaseBusinessLogic.ConvertToInt( dataReader[FieldId] );
			Code = BaseBusinessLogic.ConvertToString( dataReader[FieldCode] );
			Name = BaseBusinessLogic.ConvertToString( dataReader[FieldName] );
			M_inuser = BaseBusinessLogic.ConvertToString( dataReader[FieldM_inuser] );
			Userid = BaseBusinessLogic.ConvertToString( dataReader[FieldUserid] );
			M_dt = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldM_dt] );
			SortCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldSortCode] );
			DeletionStateCode = BaseBusinessLogic.ConvertToInt( dataReader[FieldDeletionStateCode] );
			Enabled = BaseBusinessLogic.ConvertToInt( dataReader[FieldEnabled] );
			Description = BaseBusinessLogic.ConvertToString( dataReader[FieldDescription] );
			CreateOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldCreateOn] );
			CreateUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateUserId] );
			CreateBy = BaseBusinessLogic.ConvertToString( dataReader[FieldCreateBy] );
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldModifiedOn] );
			ModifiedUserId = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedUserId] );
			ModifiedBy = BaseBusinessLogic.ConvertToString( dataReader[FieldModifiedBy] );
			return this;
        }


	    #endregion
	    #region 共有属性

		/// <summary>
		/// Public static and writable, so a change here affects every instance and every caller
		/// reading the table name through this class.
		/// </summary>
		[NonSerialized]
		public static new string TableName = "m3_main";

		/// <summary>
		/// GetFrom uses these strings as the only link to column names; each must match the name
		/// given in the corresponding Column attribute.
		/// </summary>
		[NonSerialized]
		public static new string FieldId = "Id";

		[NonSerialized]
		public static new string FieldCode = "Code";

		[NonSerialized]
		public static new string FieldName = "Name";

		[NonSerialized]
		public static new string FieldM_inuser = "M_inuser";

		[NonSerialized]
		public static new string FieldUserid = "Userid";

		[NonSerialized]
		public static new string FieldM_dt = "M_dt";

		[NonSerialized]
		public static new string FieldSortCode = "SortCode";

		[NonSerialized]
		public static new string FieldDeletionStateCode = "DeletionStateCode";

		[NonSerialized]
		public static new string FieldEnabled = "Enabled";

		[NonSerialized]
		public static new string FieldDescription = "Description";

		[NonSerialized]
		public static new string FieldCreateOn = "CreateOn";

		[NonSerialized]
		public static new string FieldCreateUserId = "CreateUserId";

		[NonSerialized]
		public static new string FieldCreateBy = "CreateBy";

		[NonSerialized]
		public static new string FieldModifiedOn = "ModifiedOn";

		[NonSerialized]
		public static new string FieldModifiedUserId = "ModifiedUserId";

		[NonSerialized]
		public static new string FieldModifiedBy = "ModifiedBy";
		#endregion

		#region 属性

		/// <summary>
		/// 主键
		/// </summary>
		[Column( "Id", "主键")]
        public int? Id
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}
		/// <summary>
		/// Nullable key, empty until assigned or read in by GetFrom.
		/// </summary>
		private int? id;

		/// <summary>
		/// 编号
		/// </summary>
		[Column( "Code", "编号")]
        public string Code
		{
			get
			{
				return code;
			}
			set
			{
				code = value;
			}
		}
		private string code;

		/// <summary>
		/// 名称
		/// </summary>
		[Column( "Name", "名称")]
        public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}
		private string name;

		/// <summary>
		/// 领用人
		/// </summary>
		[Column( "M_inuser", "领用人")]
        public string M_inuser
		{
			get
			{
				return m_inuser;
			}
			set
			{
				m_inuser = value;
			}
		}
		private string m_inuser;

		/// <summary>
		/// 操作人
		/// </summary>
		[Column( "Userid", "操作人")]
        public string Userid
		{
			get
			{
				return userid;
			}
			set
			{
				userid = value;
			}
		}
		/// <summary>
		/// A string, unlike the int? Id, and converted with ConvertToString in both GetFrom
		/// overloads.
		/// </summary>
		private string userid;

		/// <summary>
		/// 操作时间
		/// </summary>
		[Column( "M_dt", "操作时间")]
        public DateTime? M_dt
		{
			get
			{
				return m_dt;
			}
			set
			{
				m_dt = value;
			}
		}
		/// <summary>
		/// DateTime?, so the type can hold the absence of an operation time.
		/// </summary>
		private DateTime? m_dt;

		/// <summary>
		/// 顺序码
		/// </summary>
		[Column( "SortCode", "顺序码")]
        public int? SortCode
		{
			get
			{
				return sortCode;
			}
			set
			{
				sortCode = value;
			}
		}
		private int? sortCode;

		/// <summary>
		/// 删除标记
		/// </summary>
		[Column( "DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
		{
			get
			{
				return deletionStateCode;
			}
			set
			{
				deletionStateCode = value;
			}
		}
		private int? deletionStateCode;

		/// <summary>
		/// 有效
		/// </summary>
		[Column( "Enabled", "有效")]
        public int? Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				enabled = value;
			}
		}
		/// <summary>
		/// Stored as int? and filled through ConvertToInt, so any yes/no reading of it is left to
		/// the code that uses it.
		/// </summary>
		private int? enabled;

		/// <summary>
		/// 备注
		/// </summary>
		[Column( "Description", "备注")]
        public string Description
		{
			get
			{
				return description;
			}
			set
			{
				description = value;
			}
		}
		private string description;

		/// <summary>
		/// 创建日期
		/// </summary>
		[Column( "CreateOn", "创建日期")]
        public DateTime? CreateOn
		{
			get
			{
				return createOn;
			}
			set
			{
				createOn = value;
			}
		}
		private DateTime? createOn;

		/// <summary>
		/// 创建用户主键
		/// </summary>
		[Column( "CreateUserId", "创建用户主键")]
        public string CreateUserId
		{
			get
			{
				return createUserId;
			}
			set
			{
				createUserId = value;
			}
		}
		private string createUserId;

		/// <summary>
		/// 创建用户
		/// </summary>
		[Column( "CreateBy", "创建用户")]
        public string CreateBy
		{
			get
			{
				return createBy;
			}
			set
			{
				createBy = value;
			}
		}
		private string createBy;

		/// <summary>
		/// 修改日期
		/// </summary>
		[Column( "ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
		{
			get
			{
				return modifiedOn;
			}
			set
			{
				modifiedOn = value;
			}
		}
		private DateTime? modifiedOn;

		/// <summary>
		/// 修改用户主键
		/// </summary>
		[Column( "ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
		{
			get
			{
				return modifiedUserId;
			}
			set
			{
				modifiedUserId = value;
			}
		}
		private string modifiedUserId;

		/// <summary>
		/// 修改用户
		/// </summary>
		[Column( "ModifiedBy", "修改用户")]
        public string ModifiedBy
		{
			get
			{
				return modifiedBy;
			}
			set
			{
				modifiedBy = value;
			}
		}
		/// <summary>
		/// Last of the sixteen backing fields; each pairs with one Field string and one line in
		/// each GetFrom overload.
		/// </summary>
		private string modifiedBy;

		#endregion
	}
}
