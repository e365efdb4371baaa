/*
 * Copies one record of the tFormSizeRecord table into a serializable object with string, nullable
 * int and nullable DateTime properties. The static Field strings give the column names, and
 * GetFrom uses them with the DataRow or IDataReader indexer, running each value through a
 * BaseBusinessLogic converter before assigning the property. The constructors only forward to
 * GetFrom or GetSingle, and GetList creates one new instance for every row. The name strings are
 * writable statics shared across all instances, so changing one changes what every later load
 * reads.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	[Serializable]
	public class tFormSizeRecordEntity : BaseEntity
	{
		/// <summary>
		/// Each string must equal a column name in the source data exactly, because GetFrom indexes
		/// by name and has no fallback for an absent column.
		/// </summary>
		[NonSerialized]
		public static string TableName = "tFormSizeRecord";   // 表名 
		
		[NonSerialized]
		public static string FieldId = "Id";   // 主键 
		
		[NonSerialized]
		public static string FieldCode = "Code";   // 编号 
		
		[NonSerialized]
		public static string FieldName = "Name";   // 窗体名称 
		
		[NonSerialized]
		public static string FieldComputerNM = "ComputerNM";   // 电脑名称 
		
		[NonSerialized]
		public static string FieldIPAddr = "IPAddr";   // 电脑IP 
		
		[NonSerialized]
		public static string FieldHeight = "Height";   // 窗体高度 
		
		[NonSerialized]
		public static string FieldWidth = "Width";   // 窗体宽度 
		
		[NonSerialized]
		public static string FieldEnabled = "Enabled";   // 有效 
		
		[NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";   // 删除标记 
		
		[NonSerialized]
		public static string FieldSortCode = "SortCode";   // 排序码 
		
		[NonSerialized]
		public static string FieldDescription = "Description";   // 备注 
		
		[NonSerialized]
		public static string FieldCreateOn = "CreateOn";   // 创建日期 
		
		[NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";   // 创建用户主键 
		
		[NonSerialized]
		public static string FieldCreateBy = "CreateBy";   // 创建用户 
		
		[NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";   // 修改日期 
		
		[NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";   // 修改用户主键 
		
		[NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";   // 修改用户 
		
		/// <summary>
		/// The nullable types let a missing value be kept apart from zero, depending on what the
		/// converters return for an empty column.
		/// </summary>
		private int? _Id;

	    /// <summary>
	    /// The column name in the attribute duplicates FieldId, so the two must be changed
	    /// together.
	    /// </summary>
	    [ColumnAttribute("Id","主键")]
		public int? Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		
		private string _Code;

	    [ColumnAttribute("Code","编号")]
		public string Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		
		private string _Name;

	    [ColumnAttribute("Name","窗体名称")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		
		private string _ComputerNM;

	    [ColumnAttribute("ComputerNM","电脑名称")]
		public string ComputerNM
		{
			get { return _ComputerNM; }
			set { _ComputerNM = value; }
		}
		
		private string _IPAddr;

	    [ColumnAttribute("IPAddr","电脑IP")]
		public string IPAddr
		{
			get { return _IPAddr; }
			set { _IPAddr = value; }
		}
		
		private int? _Height;

	    [ColumnAttribute("Height","窗体高度")]
		public int? Height
		{
			get { return _Height; }
			set { _Height = value; }
		}
		
		private int? _Width;

	    [ColumnAttribute("Width","窗体宽度")]
		public int? Width
		{
			get { return _Width; }
			set { _Width = value; }
		}
		
		private int? _Enabled;

	    [ColumnAttribute("Enabled","有效")]
		public int? Enabled
		{
			get { return _Enabled; }
			set { _Enabled = value; }
		}
		
		private int? _DeletionStateCode;

	    [ColumnAttribute("DeletionStateCode","删除标记")]
		public int? DeletionStateCode
		{
			get { return _DeletionStateCode; }
			set { _DeletionStateCode = value; }
		}
		
		private int? _SortCode;

	    [ColumnAttribute("SortCode","排序码")]
		public int? SortCode
		{
			get { return _SortCode; }
			set { _SortCode = value; }
		}
		
		private string _Description;

	    [ColumnAttribute("Description","备注")]
		public string Description
		{
			get { return _Description; }
			set { _Description = value; }
		}
		
		private DateTime? _CreateOn;

	    [ColumnAttribute("CreateOn","创建日期")]
		public DateTime? CreateOn
		{
			get { return _CreateOn; }
			set { _CreateOn = value; }
		}
		
		private string _CreateUserId;

	    [ColumnAttribute("CreateUserId","创建用户主键")]
		public string CreateUserId
		{
			get { return _CreateUserId; }
			set { _CreateUserId = value; }
		}
		
		private string _CreateBy;

	    [ColumnAttribute("CreateBy","创建用户")]
		public string CreateBy
		{
			get { return _CreateBy; }
			set { _CreateBy = value; }
		}
		
		private DateTime? _ModifiedOn;

	    [ColumnAttribute("ModifiedOn","修改日期")]
		public DateTime? ModifiedOn
		{
			get { return _ModifiedOn; }
			set { _ModifiedOn = value; }
		}
		
		private string _ModifiedUserId;

	    [ColumnAttribute("ModifiedUserId","修改用户主键")]
		public string ModifiedUserId
		{
			get { return _ModifiedUserId; }
			set { _ModifiedUserId = value; }
		}
		
		private string _ModifiedBy;

	    [ColumnAttribute("ModifiedBy","修改用户")]
		public string ModifiedBy
		{
			get { return _ModifiedBy; }
			set { _ModifiedBy = value; }
		}
		
		/// <summary>
		/// Every property stays null until it is set by the caller.
		/// </summary>
		public tFormSizeRecordEntity()
		{}
		public tFormSizeRecordEntity( DataRow dataRow )
			{
				GetFrom(dataRow);
			}
		/// <summary>
		/// The reader has to be on a record already, since this constructor loads the current one
		/// without advancing.
		/// </summary>
		public tFormSizeRecordEntity( IDataReader dataReader )
			{
				GetFrom(dataReader);
			}
		/// <summary>
		/// GetSingle's result is ignored, so a null or empty table yields a non-null instance with
		/// no values loaded.
		/// </summary>
		public tFormSizeRecordEntity( DataTable dataTable )
			{
				GetSingle(dataTable);
			}
		
		/// <summary>
		/// A null table or zero rows gives null. Otherwise the first row is loaded into this
		/// instance, which is then returned, so a table of five rows loads only row 0.
		/// </summary>
		public tFormSizeRecordEntity GetSingle( DataTable dataTable )
		{
			if ( dataTable == null || dataTable.Rows.Count == 0 )
			{
				return null;
			}
			else
			{
				foreach ( DataRow row in dataTable.Rows )
				{
					GetFrom(row);
					// Stops after one row so that the values from row 0 are kept.
					break;
				}
				return this;
			}
		}
		
		/// <summary>
		/// Each row becomes a new instance, added in row order, and this instance plays no part.
		/// Zero rows give an empty list, and the table must be non-null because Rows is read
		/// without a check.
		/// </summary>
		public System.Collections.Generic.List< tFormSizeRecordEntity > GetList( DataTable dataTable )
		{
			var list = new System.Collections.Generic.List<tFormSizeRecordEntity>();
			foreach (DataRow row in dataTable.Rows)
			{
				list.Add(new tFormSizeRecordEntity(row));
			}
			return list;
		}
		
		/// <summary>
		/// Replaces every property with the row's value and returns this for chaining. If a named
		/// column is absent, the DataRow indexer throws ArgumentException after the earlier
		/// properties have already been overwritten.
		/// </summary>
		public tFormSizeRecordEntity GetFrom( DataRow dataRow )
		{
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			ComputerNM = BaseBusinessLogic.ConvertToString(dataRow[FieldComputerNM]);
			IPAddr = BaseBusinessLogic.ConvertToString(dataRow[FieldIPAddr]);
			Height = BaseBusinessLogic.ConvertToInt(dataRow[FieldHeight]);
			Width = BaseBusinessLogic.ConvertToInt(dataRow[FieldWidth]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			// The date columns are converted to nullable DateTime, matching the property types.
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			return this;
		}
		
		/// <summary>
		/// Loads from the record the reader is positioned on, without calling Read, so the caller
		/// controls how the reader advances through the result set.
		/// </summary>
		public tFormSizeRecordEntity GetFrom( IDataReader dataReader )
		{
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			ComputerNM = BaseBusinessLogic.ConvertToString(dataReader[FieldComputerNM]);
			IPAddr = BaseBusinessLogic.ConvertToString(dataReader[FieldIPAddr]);
			Height = BaseBusinessLogic.ConvertToInt(dataReader[FieldHeight]);
			Width = BaseBusinessLogic.ConvertToInt(dataReader[FieldWidth]);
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
	} // end of 表名 entity
}
