/*
 * Holds one row of the photo table, including the image bytes, as nullable properties and fills
 * them from a DataRow or an IDataReader. Building from a row or reader calls the matching GetFrom
 * overload, which reads each column by its static Field name and converts it with a
 * BaseBusinessLogic helper. The DataTable constructor uses GetSingle to read just the first row,
 * and GetList makes one new entity per row. The properties only store and return their backing
 * fields.
 */
using System;
using System.Data;
using DotNet.Business;
using DotNet.Utilities;
using System.Collections.Generic;
namespace DotNet.Business.OneCard{
	/// <summary>
	/// photoEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class photoEntity:BaseEntity
	{
		#region 构造函数
		/// <summary>
		/// All fields, including the Photo byte array, start as null.
		/// </summary>
		public photoEntity()
		{}
		public photoEntity(DataRow dataRow)
		{
			this.GetFrom(dataRow);
		}
		/// <summary>
		/// Reads the record the reader is currently positioned on; Read() must have been called
		/// first, and the reader is not advanced.
		/// </summary>
		public photoEntity(IDataReader dataReader)
		{
			this.GetFrom(dataReader);
		}
		/// <summary>
		/// Ignores GetSingle's return, so a null or empty table leaves every property null rather
		/// than failing.
		/// </summary>
		public photoEntity(DataTable dataTable)
		{
			GetSingle(dataTable);
		}
		#endregion
		#region 方法
		/// <summary>
		/// A null or zero-row table returns null and leaves the fields as they were; otherwise the
		/// first row is copied into this and this is returned.
		/// </summary>
		public photoEntity GetSingle(DataTable dataTable)
		{
			if(dataTable == null || dataTable.Rows.Count==0)
			{
				return null;
			}
			else
			{
				// Only the first row counts: the break ends the loop after row 0, whatever the row
				// count.
				foreach (DataRow dataRow in dataTable.Rows)
				{
					GetFrom(dataRow);
					break;
				}
				return this;
			}
		}
		/// <summary>
		/// Creates one independent entity per row and never fills this; zero rows give an empty
		/// list, and the table must be non-null.
		/// </summary>
		public List<photoEntity> GetList(DataTable dataTable)
		{
			List<photoEntity> list=new List<photoEntity>();
			foreach (DataRow dataRow in dataTable.Rows)
			{
				list.Add(new photoEntity(dataRow));
			}
			return list;
		}
		/// <summary>
		/// 得到数据
		/// </summary>
		public photoEntity GetFrom(DataRow dataRow)
		{
			// Requires all 14 columns named by the Field constants. The Photo column goes through
			// ConvertToByte into a byte array, while the other lines use the converter that fits
			// each property's declared type.
			this.Id = BaseBusinessLogic.ConvertToInt(dataRow[photoEntity.FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[photoEntity.FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[photoEntity.FieldName]);
			this.Photo = BaseBusinessLogic.ConvertToByte(dataRow[photoEntity.FieldPhoto]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[photoEntity.FieldSortCode]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[photoEntity.FieldDeletionStateCode]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[photoEntity.FieldEnabled]);
			this.Description = BaseBusinessLogic.ConvertToString(dataRow[photoEntity.FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[photoEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[photoEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[photoEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[photoEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[photoEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[photoEntity.FieldModifiedBy]);
			return this;
		}
		/// <summary>
		/// 得到数据
		/// </summary>
		public photoEntity GetFrom(IDataReader dataReader)
		{
			// Same column list and converters as the DataRow overload, read from the reader's
			// current record; keep the two in step when adding or removing a column.
			this.Id = BaseBusinessLogic.ConvertToInt(dataReader[photoEntity.FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[photoEntity.FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[photoEntity.FieldName]);
			this.Photo = BaseBusinessLogic.ConvertToByte(dataReader[photoEntity.FieldPhoto]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[photoEntity.FieldSortCode]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[photoEntity.FieldDeletionStateCode]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[photoEntity.FieldEnabled]);
			this.Description = BaseBusinessLogic.ConvertToString(dataReader[photoEntity.FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[photoEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[photoEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[photoEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[photoEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[photoEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[photoEntity.FieldModifiedBy]);
			return this;
		}
		#endregion

		#region 自动提取数据库字段的描述信息
		/// <summary>
		/// Column keys used by both GetFrom overloads. They are static and assignable, so changing
		/// one affects what every instance reads afterwards.
		/// </summary>
		[NonSerialized]
		public static string TableName="photo";//表、视图名称
		/// <summary>
		/// 主键
		/// </summary>
		[NonSerialized]
		public static string FieldId="Id";
		/// <summary>
		/// 编号
		/// </summary>
		[NonSerialized]
		public static string FieldCode="Code";
		/// <summary>
		/// 名称
		/// </summary>
		[NonSerialized]
		public static string FieldName="Name";
		/// <summary>
		/// 图片
		/// </summary>
		[NonSerialized]
		public static string FieldPhoto="Photo";
		/// <summary>
		/// 顺序码
		/// </summary>
		[NonSerialized]
		public static string FieldSortCode="SortCode";
		/// <summary>
		/// 删除标记
		/// </summary>
		[NonSerialized]
		public static string FieldDeletionStateCode="DeletionStateCode";
		/// <summary>
		/// 有效
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled="Enabled";
		/// <summary>
		/// 备注
		/// </summary>
		[NonSerialized]
		public static string FieldDescription="Description";
		/// <summary>
		/// 创建日期
		/// </summary>
		[NonSerialized]
		public static string FieldCreateOn="CreateOn";
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldCreateUserId="CreateUserId";
		/// <summary>
		/// 创建用户
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy="CreateBy";
		/// <summary>
		/// 修改日期
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedOn="ModifiedOn";
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedUserId="ModifiedUserId";
		/// <summary>
		/// 修改用户
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedBy="ModifiedBy";
		#endregion

		#region 私有变量
		private int? id;
		private string code;
		private string name;
		/// <summary>
		/// Holds the image data; the Photo property hands out and accepts this array reference
		/// directly.
		/// </summary>
		private byte[] photo;
		private int? sortCode;
		private int? deletionStateCode;
		private int? enabled;
		private string description;
		private DateTime? createOn;
		private string createUserId;
		private string createBy;
		private DateTime? modifiedOn;
		private string modifiedUserId;
		private string modifiedBy;
		#endregion
		#region 属性
		/// <summary>
		/// 主键
		/// </summary>
		[Column("Id","主键")]
		public int? Id
		{
			// Accessors pass values straight through with no checks, so null is stored as given.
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
		/// 编号
		/// </summary>
		[Column("Code","编号")]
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
		/// <summary>
		/// 名称
		/// </summary>
		[Column("Name","名称")]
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
		/// <summary>
		/// 图片
		/// </summary>
		[Column("Photo","图片")]
		public byte[] Photo
		{
			// The getter returns the stored array itself, not a copy, so writing into the returned
			// array changes this entity's photo. The setter likewise keeps the caller's array
			// rather than copying it.
			get
			{
				return photo;
			}
			set
			{
				photo = value;
			}
		}
		/// <summary>
		/// 顺序码
		/// </summary>
		[Column("SortCode","顺序码")]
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
		/// <summary>
		/// 删除标记
		/// </summary>
		[Column("DeletionStateCode","删除标记")]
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
		/// <summary>
		/// 有效
		/// </summary>
		[Column("Enabled","有效")]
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
		/// 备注
		/// </summary>
		[Column("Description","备注")]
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
		/// <summary>
		/// 创建日期
		/// </summary>
		[Column("CreateOn","创建日期")]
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
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[Column("CreateUserId","创建用户主键")]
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
		/// <summary>
		/// 创建用户
		/// </summary>
		[Column("CreateBy","创建用户")]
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
		/// <summary>
		/// 修改日期
		/// </summary>
		[Column("ModifiedOn","修改日期")]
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
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[Column("ModifiedUserId","修改用户主键")]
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
		/// <summary>
		/// 修改用户
		/// </summary>
		[Column("ModifiedBy","修改用户")]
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
		#endregion
	}
}
