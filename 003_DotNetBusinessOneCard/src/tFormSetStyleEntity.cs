/*
 * Copies one record of the tFormSetStyle table into a serializable object made of string, nullable
 * int and nullable DateTime properties. The static Field strings name the columns, and both
 * GetFrom overloads use them as indexer keys, passing each value through a BaseBusinessLogic
 * converter into the matching property. The DataRow, IDataReader and DataTable constructors only
 * delegate to GetFrom or GetSingle, and GetList builds one new instance per row. The static name
 * strings are writable and shared by every instance, so reassigning one changes the column that
 * every later GetFrom call reads.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	[Serializable]
	public class tFormSetStyleEntity : BaseEntity
	{
		/// <summary>
		/// The names are static fields rather than constants, and GetFrom looks columns up by these
		/// exact strings, so each must match a column returned by the source query.
		/// </summary>
		[NonSerialized]
		public static string TableName = "tFormSetStyle";   // 表名 
		
		[NonSerialized]
		public static string FieldId = "Id";   // 主键 
		
		[NonSerialized]
		public static string FieldCode = "Code";   // 编码 
		
		[NonSerialized]
		public static string FieldName = "Name";   // 名称 
		
		[NonSerialized]
		public static string FieldComputerNM = "ComputerNM";   // 计算机名 
		
		[NonSerialized]
		public static string FieldFormNM = "FormNM";   // 窗体名 
		
		[NonSerialized]
		public static string FieldControlTypeNM = "ControlTypeNM";   // 控件类型 
		
		[NonSerialized]
		public static string FieldControlNM = "ControlNM";   // 控件名 
		
		[NonSerialized]
		public static string FieldWidth = "Width";   // 控件宽度 
		
		[NonSerialized]
		public static string FieldHeight = "Height";   // 控件高度 
		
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
		
		[NonSerialized]
		public static string FieldIPAddr = "IPAddr";   // IP地址 
		
		/// <summary>
		/// Numeric and date values are nullable, so a column can be held as null instead of zero;
		/// whether an empty column becomes null depends on the BaseBusinessLogic converters.
		/// </summary>
		private int? _Id;

	    /// <summary>
	    /// The attribute repeats the column name held in FieldId, so a renamed column needs both
	    /// the attribute and the static name changed together.
	    /// </summary>
	    [ColumnAttribute("Id","主键")]
		public int? Id
		{
			get { return _Id; }
			set { _Id = value; }
		}
		
		private string _Code;

	    [ColumnAttribute("Code","编码")]
		public string Code
		{
			get { return _Code; }
			set { _Code = value; }
		}
		
		private string _Name;

	    [ColumnAttribute("Name","名称")]
		public string Name
		{
			get { return _Name; }
			set { _Name = value; }
		}
		
		private string _ComputerNM;

	    [ColumnAttribute("ComputerNM","计算机名")]
		public string ComputerNM
		{
			get { return _ComputerNM; }
			set { _ComputerNM = value; }
		}
		
		private string _FormNM;

	    [ColumnAttribute("FormNM","窗体名")]
		public string FormNM
		{
			get { return _FormNM; }
			set { _FormNM = value; }
		}
		
		private string _ControlTypeNM;

	    [ColumnAttribute("ControlTypeNM","控件类型")]
		public string ControlTypeNM
		{
			get { return _ControlTypeNM; }
			set { _ControlTypeNM = value; }
		}
		
		private string _ControlNM;

	    [ColumnAttribute("ControlNM","控件名")]
		public string ControlNM
		{
			get { return _ControlNM; }
			set { _ControlNM = value; }
		}
		
		private int? _Width;

	    [ColumnAttribute("Width","控件宽度")]
		public int? Width
		{
			get { return _Width; }
			set { _Width = value; }
		}
		
		private int? _Height;

	    [ColumnAttribute("Height","控件高度")]
		public int? Height
		{
			get { return _Height; }
			set { _Height = value; }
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
		
		private string _IPAddr;

	    [ColumnAttribute("IPAddr","IP地址")]
		public string IPAddr
		{
			get { return _IPAddr; }
			set { _IPAddr = value; }
		}
		
		/// <summary>
		/// Leaves every property null, for callers that fill the values by hand.
		/// </summary>
		public tFormSetStyleEntity()
		{}
		public tFormSetStyleEntity( DataRow dataRow )
			{
				GetFrom(dataRow);
			}
		/// <summary>
		/// The constructor does not advance the reader, so Read must already have returned true for
		/// the record to be loaded.
		/// </summary>
		public tFormSetStyleEntity( IDataReader dataReader )
			{
				GetFrom(dataReader);
			}
		/// <summary>
		/// The return value of GetSingle is discarded here, so a null or empty table gives an
		/// instance whose properties are all null, not a null reference.
		/// </summary>
		public tFormSetStyleEntity( DataTable dataTable )
			{
				GetSingle(dataTable);
			}
		
		/// <summary>
		/// Returns null when the table is null or has no rows; otherwise loads this instance from
		/// the first row and returns it. For example, a three-row table fills the properties from
		/// row 0 only.
		/// </summary>
		public tFormSetStyleEntity GetSingle( DataTable dataTable )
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
					// Leaving the loop after the first row keeps later rows from overwriting the
					// values just loaded.
					break;
				}
				return this;
			}
		}
		
		/// <summary>
		/// Builds a separate instance for each row, in table order, and leaves this instance
		/// unchanged. An empty table gives an empty list, but Rows is read without a null check, so
		/// the table must not be null.
		/// </summary>
		public System.Collections.Generic.List< tFormSetStyleEntity > GetList( DataTable dataTable )
		{
			var list = new System.Collections.Generic.List<tFormSetStyleEntity>();
			foreach (DataRow row in dataTable.Rows)
			{
				list.Add(new tFormSetStyleEntity(row));
			}
			return list;
		}
		
		/// <summary>
		/// Overwrites every property, including any set earlier, and returns this so the call can
		/// be chained. A column missing from the row makes the DataRow indexer throw
		/// ArgumentException, which leaves the properties assigned before it already changed.
		/// </summary>
		public tFormSetStyleEntity GetFrom( DataRow dataRow )
		{
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			ComputerNM = BaseBusinessLogic.ConvertToString(dataRow[FieldComputerNM]);
			FormNM = BaseBusinessLogic.ConvertToString(dataRow[FieldFormNM]);
			ControlTypeNM = BaseBusinessLogic.ConvertToString(dataRow[FieldControlTypeNM]);
			ControlNM = BaseBusinessLogic.ConvertToString(dataRow[FieldControlNM]);
			Width = BaseBusinessLogic.ConvertToInt(dataRow[FieldWidth]);
			Height = BaseBusinessLogic.ConvertToInt(dataRow[FieldHeight]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			// Both date columns go through ConvertToDateTime, so they end up as nullable DateTime
			// values rather than strings.
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			IPAddr = BaseBusinessLogic.ConvertToString(dataRow[FieldIPAddr]);
			return this;
		}
		
		/// <summary>
		/// Reads the reader's current record by column name and never calls Read itself. The reader
		/// must be open and positioned on a row, and each Field name must be among its columns.
		/// </summary>
		public tFormSetStyleEntity GetFrom( IDataReader dataReader )
		{
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			ComputerNM = BaseBusinessLogic.ConvertToString(dataReader[FieldComputerNM]);
			FormNM = BaseBusinessLogic.ConvertToString(dataReader[FieldFormNM]);
			ControlTypeNM = BaseBusinessLogic.ConvertToString(dataReader[FieldControlTypeNM]);
			ControlNM = BaseBusinessLogic.ConvertToString(dataReader[FieldControlNM]);
			Width = BaseBusinessLogic.ConvertToInt(dataReader[FieldWidth]);
			Height = BaseBusinessLogic.ConvertToInt(dataReader[FieldHeight]);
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
			IPAddr = BaseBusinessLogic.ConvertToString(dataReader[FieldIPAddr]);
			return this;
		}
	} // end of 表名 entity
}
