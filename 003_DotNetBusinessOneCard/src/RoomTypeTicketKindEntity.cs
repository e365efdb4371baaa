/*
 * Maps one row of the RoomTypeTicketKind table onto an entity that links a room type to an integer
 * Kindno, alongside enabled, deletion, sort and audit columns. Loading goes through the two
 * GetFrom overloads, from either a DataRow or an IDataReader positioned on a record. Each overload
 * reads every column by the name in a static Field* string and converts it with BaseBusinessLogic.
 * The DataTable constructor and GetSingle take only the first row, while GetList builds a separate
 * entity for each row.
 */
using DotNet.Business;
using DotNet.Business.OneCard;
using DotNet.Utilities;
using System;
using System.ComponentModel;
using System.Data;
using System.Collections.Generic;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 房间类型票类
	/// </summary>
    [Serializable]
	public class RoomTypeTicketKindEntity : BaseEntity
	{
		/// <summary>
		/// GetFrom writes these fields directly and skips the property setters.
		/// </summary>
		private string id;
		private string code;
		private string name;
		private string roomTypeID;
		private int? kindno;
		private int? enabled;
		private int? deletionStateCode;
		private int? sortCode;
		private string description;
		private string createBy;
		private DateTime? createOn;
		private string createUserId;
		private DateTime? modifiedOn;
		private string modifiedUserId;
		private string modifiedBy;

        /// <summary>
        /// 主键
        /// </summary>
		[ColumnAttribute("Id", "主键")]
		public string Id
        {
			get { return  this.id;}
			set { id = value;}
		}
        /// <summary>
        /// Code
        /// </summary>
		[ColumnAttribute("Code", "Code")]
		public string Code
        {
			get { return  this.code;}
			set { code = value;}
		}
        /// <summary>
        /// name
        /// </summary>
		[ColumnAttribute("Name", "name")]
		public string Name
        {
			get { return  this.name;}
			set { name = value;}
		}
        /// <summary>
        /// 房间类型ID
        /// </summary>
		[ColumnAttribute("RoomTypeID", "房间类型ID")]
		public string RoomTypeID
        {
			get { return  this.roomTypeID;}
			set { roomTypeID = value;}
		}
        /// <summary>
        /// 票类ID
        /// </summary>
		[ColumnAttribute("Kindno", "票类ID")]
		public int? Kindno
        {
			get { return  this.kindno;}
			set { kindno = value;}
		}
        /// <summary>
        /// 有效
        /// </summary>
		[ColumnAttribute("Enabled", "有效")]
		public int? Enabled
        {
			get { return  this.enabled;}
			set { enabled = value;}
		}
        /// <summary>
        /// 删除标记
        /// </summary>
		[ColumnAttribute("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode
        {
			get { return  this.deletionStateCode;}
			set { deletionStateCode = value;}
		}
        /// <summary>
        /// 排序码
        /// </summary>
		[ColumnAttribute("SortCode", "排序码")]
		public int? SortCode
        {
			get { return  this.sortCode;}
			set { sortCode = value;}
		}
        /// <summary>
        /// 备注
        /// </summary>
		[ColumnAttribute("Description", "备注")]
		public string Description
        {
			get { return  this.description;}
			set { description = value;}
		}
        /// <summary>
        /// 创建用户
        /// </summary>
		[ColumnAttribute("CreateBy", "创建用户")]
		public string CreateBy
        {
			get { return  this.createBy;}
			set { createBy = value;}
		}
        /// <summary>
        /// 创建日期
        /// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		public DateTime? CreateOn
        {
			get { return  this.createOn;}
			set { createOn = value;}
		}
        /// <summary>
        /// 创建用户主键
        /// </summary>
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public string CreateUserId
        {
			get { return  this.createUserId;}
			set { createUserId = value;}
		}
        /// <summary>
        /// 修改日期
        /// </summary>
		[ColumnAttribute("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
        {
			get { return  this.modifiedOn;}
			set { modifiedOn = value;}
		}
        /// <summary>
        /// 修改用户主键
        /// </summary>
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
        {
			get { return  this.modifiedUserId;}
			set { modifiedUserId = value;}
		}
        /// <summary>
        /// 修改用户
        /// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		public string ModifiedBy
        {
			get { return  this.modifiedBy;}
			set { modifiedBy = value;}
		}

/// <summary>
/// Creates an entity with all fields null, to be filled through the properties.
/// </summary>
public RoomTypeTicketKindEntity()
{
}


/// <summary>
/// The row must carry every column named by the Field* strings, because the DataRow indexer throws
/// on a name it does not have.
/// </summary>
public RoomTypeTicketKindEntity(DataRow dataRow)
{
  this.GetFrom(dataRow);
}
/// <summary>
/// Loads from the record the reader currently points at, so Read must have returned true first.
/// </summary>
public RoomTypeTicketKindEntity( IDataReader dataReader )
{
  this.GetFrom( dataReader );
}

/// <summary>
/// Loads the first row only. For a null or empty table, GetSingle's null result is dropped here, so
/// the new entity simply keeps all fields null.
/// </summary>
public RoomTypeTicketKindEntity(DataTable dataTable)
{
  this.GetSingle(dataTable);
}
/// <summary>
/// Returns this instance filled from row 0. When the table is null or has no rows, it returns null
/// with the fields unchanged. With five rows, rows 1 to 4 are never read.
/// </summary>
public RoomTypeTicketKindEntity GetSingle(DataTable dataTable) 
{
	if (dataTable == null || dataTable.Rows.Count == 0) 
     {
		return null;
	}
	else 
     {
		foreach (DataRow dataRow in dataTable.Rows) 
          {
			this.GetFrom(dataRow);
			// Exits after one row so only the first row's values remain.
			break;
		}
		return this;
	}
}
/// <summary>
/// Builds and returns a fresh entity per row without changing this instance. Zero rows give an
/// empty list, and dataTable must not be null because Rows is read without a check.
/// </summary>
public List<RoomTypeTicketKindEntity> GetList(DataTable dataTable)
{
	List<RoomTypeTicketKindEntity> roomTypeTicketKindEntityList = new List<RoomTypeTicketKindEntity>();
	foreach (DataRow dataRow in dataTable.Rows)
     {
		roomTypeTicketKindEntityList.Add(new RoomTypeTicketKindEntity(dataRow));
	}
	return roomTypeTicketKindEntityList;
}
/// <summary>
/// Replaces every field with the row's values and returns this for chaining. When a column is
/// added, both overloads and the Field* names must be changed together.
/// </summary>
public RoomTypeTicketKindEntity GetFrom(DataRow dataRow)
{
	this.id= BaseBusinessLogic.ConvertToString( dataRow[FieldId] );
	this.code= BaseBusinessLogic.ConvertToString( dataRow[FieldCode] );
	this.name= BaseBusinessLogic.ConvertToString( dataRow[FieldName] );
	this.roomTypeID= BaseBusinessLogic.ConvertToString( dataRow[FieldRoomTypeID] );
	// Kindno is read as a nullable int, unlike the string RoomTypeID beside it.
	this.kindno= BaseBusinessLogic.ConvertToInt( dataRow[FieldKindno] );
	this.enabled= BaseBusinessLogic.ConvertToInt( dataRow[FieldEnabled] );
	this.deletionStateCode= BaseBusinessLogic.ConvertToInt( dataRow[FieldDeletionStateCode] );
	this.sortCode= BaseBusinessLogic.ConvertToInt( dataRow[FieldSortCode] );
	this.description= BaseBusinessLogic.ConvertToString( dataRow[FieldDescription] );
	this.createBy= BaseBusinessLogic.ConvertToString( dataRow[FieldCreateBy] );
	this.createOn= BaseBusinessLogic.ConvertToDateTime( dataRow[FieldCreateOn] );
	this.createUserId= BaseBusinessLogic.ConvertToString( dataRow[FieldCreateUserId] );
	this.modifiedOn= BaseBusinessLogic.ConvertToDateTime( dataRow[FieldModifiedOn] );
	this.modifiedUserId= BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedUserId] );
	this.modifiedBy= BaseBusinessLogic.ConvertToString( dataRow[FieldModifiedBy] );
	return this;
}

/// <summary>
/// Reads the same columns into the same fields as the DataRow overload, so the two must be kept in
/// step.
/// </summary>
public RoomTypeTicketKindEntity GetFrom(IDataReader dataReader)
{
    this.id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
    this.code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
    this.name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
    this.roomTypeID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomTypeID]);
    this.kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
    this.enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
    this.deletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
    this.sortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
    this.description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
    this.createBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
    this.createOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
    this.createUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
    this.modifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
    this.modifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
    this.modifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
    return this;
}

/// <summary>
/// 表名
/// </summary>
[NonSerialized]
public static string TableName = "RoomTypeTicketKind";
/// <summary>
/// 是否是自增主键
/// </summary>
[NonSerialized]
public static bool keyIsIdentity = false;
/// <summary>
/// 字段名
/// </summary>
[NonSerialized]
public static string FieldId = "Id";
/// <summary>
/// Each string here is the key GetFrom uses to find its column, so it must equal the column name in
/// the result set. These are assignable statics, so a change affects all instances at once.
/// </summary>
[NonSerialized]
public static string FieldCode = "Code";
[NonSerialized]
public static string FieldName = "Name";
[NonSerialized]
public static string FieldRoomTypeID = "RoomTypeID";
[NonSerialized]
public static string FieldKindno = "Kindno";
[NonSerialized]
public static string FieldEnabled = "Enabled";
[NonSerialized]
public static string FieldDeletionStateCode = "DeletionStateCode";
[NonSerialized]
public static string FieldSortCode = "SortCode";
[NonSerialized]
public static string FieldDescription = "Description";
[NonSerialized]
public static string FieldCreateBy = "CreateBy";
[NonSerialized]
public static string FieldCreateOn = "CreateOn";
[NonSerialized]
public static string FieldCreateUserId = "CreateUserId";
[NonSerialized]
public static string FieldModifiedOn = "ModifiedOn";
[NonSerialized]
public static string FieldModifiedUserId = "ModifiedUserId";
[NonSerialized]
public static string FieldModifiedBy = "ModifiedBy";
}
}
