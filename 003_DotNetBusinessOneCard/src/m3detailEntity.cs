/*
 * Maps rows of the m3_detail table onto a serializable entity whose nullable properties mirror the
 * table's columns. Every way in (the DataRow, IDataReader and DataTable constructors and the
 * matching public methods) ends in one of the two GetFrom overloads. Those overloads look each
 * column up by its static Field name string and convert the value through BaseBusinessLogic.
 * GetSingle fills the current instance from a table's first row, while GetList builds a fresh
 * entity per row and leaves the instance alone. The Field strings, the Column attributes and the
 * GetFrom assignments must name the same columns, since nothing ties them together at compile
 * time.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// m3detail:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class m3detailEntity : BaseEntity
	{
	    #region  构造函数

		/// <summary>
		/// Leaves every property null, because each backing field is a nullable value type or a
		/// string; callers fill it through the setters or a later GetFrom call.
		/// </summary>
		public m3detailEntity()
		{
		}

		public m3detailEntity( DataRow dataRow)
        {
			// The row must carry every column named by the Field strings, because the DataRow
			// indexer throws on an unknown column name; GetFrom's return value is discarded here.
			GetFrom(dataRow);
        }

		/// <summary>
		///  构造函数
		/// </summary>
		/// <param name="dataReader">IDataReader</param>
		public m3detailEntity(IDataReader dataReader)
        {
			// Reads only the record the reader currently stands on, so the caller must already
			// have called Read and got true; nothing here advances or closes the reader.
			GetFrom(dataReader);
        }

		/// <summary>
		///  构造函数
		/// </summary>
		/// <param name="dataTable">DataTable</param>
		public m3detailEntity(DataTable dataTable)
		{
			// A constructor cannot pass on the null that GetSingle returns for a null or empty
			// table, so in that case the new entity simply keeps all properties null.
			GetSingle(dataTable);
		}

		/// <summary>
		///  获取单体
		/// </summary>
		/// <param name="dataTable">DataTable</param>
		public m3detailEntity GetSingle(DataTable dataTable)
		{
			// Null and zero-row tables return null instead of this, so a caller can test the
			// result to learn whether any row was found.
			if( dataTable == null || dataTable.Rows.Count == 0 ){
				return null;
			}

			// Only the first row is used: with three rows, row 0 fills this instance and rows 1
			// and 2 are never read.
			foreach( DataRow dr in dataTable.Rows ){

				GetFrom(dr);
				// Without this break each row would overwrite the same properties in turn and the
				// last row would win.
				break;
			}
			// Returns the same instance that was just filled, so the result and the receiver are
			// one object.
			return this;
		}

		/// <summary>
		///  获取列表
		/// </summary>
		/// <param name="dataTable">DataTable</param>
		public  List<m3detailEntity> GetList(DataTable dataTable)
		{
			// Each row becomes a new entity through the DataRow constructor, and this instance is
			// neither read nor changed, so any instance can serve as the receiver; a zero-row
			// table gives an empty list.
			List<m3detailEntity> Collection = new List<m3detailEntity>();

			foreach( DataRow dr in dataTable.Rows ){

				Collection.Add(new m3detailEntity(dr));
			}
			return Collection;
		}

		/// <summary>
		///  从DataRow对象中生成实体对象
		/// </summary>
		/// <param name="dataRow">DataRow</param>
		/// <returns>m3detail实体</returns>
		public m3detailEntity GetFrom(DataRow dataRow)
        {
			// Twenty columns are copied, one per property, each through the BaseBusinessLogic
			// converter matching the property's type. A new column therefore needs a Field string,
			// a property and a line here and in the IDataReader overload. Returning this lets a
			// caller chain the call after construction.
			Id = BaseBusinessLogic.ConvertToInt( dataRow[FieldId] );
			Code = BaseBusinessLogic.ConvertToString( dataRow[FieldCode] );
			Name = BaseBusinessLogic.ConvertToString( dataRow[FieldName] );
			SuperID = BaseBusinessLogic.ConvertToInt( dataRow[FieldSuperID] );
			Cardno = BaseBusinessLogic.ConvertToString( dataRow[FieldCardno] );
			CardType = BaseBusinessLogic.ConvertToInt( dataRow[FieldCardType] );
			Dt = BaseBusinessLogic.ConvertToDateTime( dataRow[FieldDt] );
			M_inuser = BaseBusinessLogic.ConvertToString( dataRow[FieldM_inuser] );
			M_outuser = BaseBusinessLogic.ConvertToString( dataRow[FieldM_outuser] );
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
			MediumType = BaseBusinessLogic.ConvertToInt( dataRow[FieldMediumType] );
			return this;
        }

		/// <summary>
		///  从IDataReader对象中生成实体对象
		/// </summary>
		/// <param name="dataReader">IDataReader</param>
		/// <returns>m3detail实体</returns>
		public m3detailEntity GetFrom(IDataReader dataReader)
        {
			// Same twenty assignments in the same order as the DataRow overload, read by column
			// name from the current record; the two overloads must be kept in step by hand.
			Id = BaseBusinessLogic.ConvertToInt( dataReader[FieldId] );
			Code = BaseBusinessLogic.ConvertToString( dataReader[FieldCode] );
			Name = BaseBusinessLogic.ConvertToString( dataReader[FieldName] );
			SuperID = BaseBusinessLogic.ConvertToInt( dataReader[FieldSuperID] );
			Cardno = BaseBusinessLogic.ConvertToString( dataReader[FieldCardno] );
			CardType = BaseBusinessLogic.ConvertToInt( dataReader[FieldCardType] );
			Dt = BaseBusinessLogic.ConvertToDateTime( dataReader[FieldDt] );
			M_inuser = BaseBusinessLogic.ConvertToString( dataReader[FieldM_inuser] );
			M_outuser = BaseBusinessLogic.ConvertToString( dataReader[FieldM_outuser] );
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
			MediumType = BaseBusinessLogic.ConvertToInt( dataReader[FieldMediumType] );
			return this;
        }


	    #endregion
	    #region 共有属性

		/// <summary>
		/// Like each Field string below, this is public, static and not readonly, so one assignment
		/// anywhere changes it for every instance; new hides a same-named member that BaseEntity
		/// may declare, so access through this class sees this value.
		/// </summary>
		[NonSerialized]
		public static new string TableName = "m3_detail";

		/// <summary>
		/// GetFrom finds columns by these strings alone, so editing one changes which column its
		/// property is read from while the Column attribute keeps the old name.
		/// </summary>
		[NonSerialized]
		public static new string FieldId = "Id";

		[NonSerialized]
		public static new string FieldCode = "Code";

		[NonSerialized]
		public static new string FieldName = "Name";

		[NonSerialized]
		public static new string FieldSuperID = "SuperID";

		[NonSerialized]
		public static new string FieldCardno = "Cardno";

		[NonSerialized]
		public static new string FieldCardType = "CardType";

		[NonSerialized]
		public static new string FieldDt = "Dt";

		[NonSerialized]
		public static new string FieldM_inuser = "M_inuser";

		[NonSerialized]
		public static new string FieldM_outuser = "M_outuser";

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

		[NonSerialized]
		public static new string FieldMediumType = "MediumType";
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
		/// Nullable, so an entity built with the parameterless constructor has no key until one is
		/// assigned or read in.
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
		/// 主表ID
		/// </summary>
		[Column( "SuperID", "主表ID")]
        public int? SuperID
		{
			get
			{
				return superID;
			}
			set
			{
				superID = value;
			}
		}
		/// <summary>
		/// Its Column description labels it as the main table's ID, but nothing in this class
		/// checks that such a main record exists.
		/// </summary>
		private int? superID;

		/// <summary>
		/// 卡号
		/// </summary>
		[Column( "Cardno", "卡号")]
        public string Cardno
		{
			get
			{
				return cardno;
			}
			set
			{
				cardno = value;
			}
		}
		private string cardno;

		/// <summary>
		/// 卡类
		/// </summary>
		[Column( "CardType", "卡类")]
        public int? CardType
		{
			get
			{
				return cardType;
			}
			set
			{
				cardType = value;
			}
		}
		private int? cardType;

		/// <summary>
		/// 领用时间
		/// </summary>
		[Column( "Dt", "领用时间")]
        public DateTime? Dt
		{
			get
			{
				return dt;
			}
			set
			{
				dt = value;
			}
		}
		/// <summary>
		/// DateTime? rather than DateTime, so the type itself can hold the absence of a pick-up
		/// time.
		/// </summary>
		private DateTime? dt;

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
		/// 原持有人
		/// </summary>
		[Column( "M_outuser", "原持有人")]
        public string M_outuser
		{
			get
			{
				return m_outuser;
			}
			set
			{
				m_outuser = value;
			}
		}
		private string m_outuser;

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
		/// Held as int? rather than bool, matching the ConvertToInt call in both GetFrom overloads;
		/// code that treats it as a flag must interpret the number itself.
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
		private string modifiedBy;

		/// <summary>
		/// 卡介质
		/// </summary>
		[Column( "MediumType", "卡介质")]
        public int? MediumType
		{
			get
			{
				return mediumType;
			}
			set
			{
				mediumType = value;
			}
		}
		/// <summary>
		/// Read last in both GetFrom overloads, though order there carries no meaning because each
		/// assignment stands alone.
		/// </summary>
		private int? mediumType;

		#endregion
	}
}
