/*
 * Loads one TicketYuZhi row into this serializable entity from ADO.NET data: a DataRow, the
 * current record of an IDataReader, or the first row of a DataTable. Every load path ends in one
 * of the two GetFrom overloads. Each overload copies the same nineteen columns into the properties
 * through BaseBusinessLogic converters and finds each column by its public static Field* name.
 * GetSingle fills the current instance, while GetList creates a new entity for each row. The
 * properties store whatever they are given, null included, with no validation.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    	/// <summary>
	/// 预支记录-TicketYuZhi
	/// </summary>
	[Serializable]
	public class TicketYuZhiEntity:BaseEntity
	{
		#region 构造函数
		/// <summary>
		/// Leaves every property null, for records assembled by hand through the setters instead of
		/// loaded from data.
		/// </summary>
		public TicketYuZhiEntity()
		{}

		/// <summary>
		/// Fills the new instance immediately through GetFrom(DataRow); GetList uses this
		/// constructor for each row it converts.
		/// </summary>
		public TicketYuZhiEntity( DataRow dataRow )
		{
			GetFrom( dataRow );
		}

		/// <summary>
		/// Takes values from the reader's current record, so Read() must already have returned
		/// true; the reader is neither advanced nor closed here.
		/// </summary>
		public TicketYuZhiEntity( IDataReader dataReader )
		{
			GetFrom( dataReader );
		}

		/// <summary>
		/// Calls GetSingle and discards its result. A null or empty table therefore still produces
		/// an object, with all properties null. A table with several rows loads only its first row.
		/// </summary>
		public TicketYuZhiEntity( DataTable dataTable )
		{
			GetSingle( dataTable );
		}
		#endregion

		#region 方法
		/// <summary>
		/// 从数据记录中获取单条记录
		/// </summary>
		/// <param name="dataTable">数据记录</param>
		/// <returns>单条记录</returns>
		public TicketYuZhiEntity GetSingle( DataTable dataTable )
		{
			// A null table and an empty table both make GetSingle return null, and this instance
			// is left unchanged.
			if ( dataTable == null || dataTable.Rows.Count == 0 )
			{
				return null;
			}
			else
			{
				// Because the loop returns on its first pass, only Rows[0] is loaded. A table with
				// five rows has its last four ignored.
				foreach(DataRow dataRow in dataTable.Rows)
				{
					GetFrom( dataRow );
					return this;
				}
				return this;
			}
		}
		/// <summary>
		/// 从数据记录中获取记录列表
		/// </summary>
		/// <param name="dataTable">数据记录</param>
		/// <returns>记录列表</returns>
		public System.Collections.Generic.List<TicketYuZhiEntity> GetList( DataTable dataTable )
		{
			// Creates fresh entities and leaves this instance as it was. An empty table gives an
			// empty list. A null table is not checked, so Rows is read on it directly.
			System.Collections.Generic.List<TicketYuZhiEntity> modelList = new System.Collections.Generic.List<TicketYuZhiEntity>();
			foreach(DataRow dataRow in dataTable.Rows)
			{
				// Each row goes through the DataRow constructor, so the list follows the table's
				// row order.
				modelList.Add( new TicketYuZhiEntity( dataRow ) );
			}
			return modelList;
		}
		/// <summary>
		/// 从数据行中获取预支记录
		/// </summary>
		/// <param name="dataRow">数据记录</param>
		/// <returns>预支记录</returns>
		public TicketYuZhiEntity GetFrom( DataRow dataRow )
		{
				// Overwrites all nineteen properties from the row, using the static Field* names
				// as column keys. A column missing from the row's table makes the DataRow indexer
				// throw midway, after the earlier properties have already been replaced.
				Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
				Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
				Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
				// OperatorID is an int column while TerminalNum is text; each property's converter
				// matches its declared type.
				OperatorID = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperatorID]);
				Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
				TerminalNum = BaseBusinessLogic.ConvertToString(dataRow[FieldTerminalNum]);
				CardNO = BaseBusinessLogic.ConvertToString(dataRow[FieldCardNO]);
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
				// VipCheckCode and GUID are both read as strings; GUID is not parsed into
				// System.Guid, so it keeps the text form found in the row.
				VipCheckCode = BaseBusinessLogic.ConvertToString(dataRow[FieldVipCheckCode]);
				GUID = BaseBusinessLogic.ConvertToString(dataRow[FieldGUID]);
			// Returns this same instance, which is what GetSingle passes back to its caller.
			return this;
		}
		/// <summary>
		/// 从数据读取器中获取预支记录
		/// </summary>
		/// <param name="dataReader">数据读取器</param>
		/// <returns>预支记录</returns>
		public TicketYuZhiEntity GetFrom(IDataReader dataReader)
		{
				// Reads the same columns in the same order as the DataRow overload, taken from the
				// reader's current record. Adding or renaming a column means changing its Field*
				// name and the matching line in both overloads.
				Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
				Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
				Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
				OperatorID = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperatorID]);
				Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
				TerminalNum = BaseBusinessLogic.ConvertToString(dataReader[FieldTerminalNum]);
				CardNO = BaseBusinessLogic.ConvertToString(dataReader[FieldCardNO]);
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
				VipCheckCode = BaseBusinessLogic.ConvertToString(dataReader[FieldVipCheckCode]);
				GUID = BaseBusinessLogic.ConvertToString(dataReader[FieldGUID]);
			return this;
		}
		#endregion

		#region 数据表、数据项名称
		/// <summary>
		/// 数据表名:TicketYuZhi
		/// </summary>
		[NonSerialized]
		public static string TableName="TicketYuZhi";
		/// <summary>
		/// Id:主键 
		/// </summary>
		[NonSerialized]
		public static string FieldId="Id";
		/// <summary>
		/// Name:Name 
		/// </summary>
		[NonSerialized]
		public static string FieldName="Name";
		/// <summary>
		/// Code:编号 
		/// </summary>
		[NonSerialized]
		public static string FieldCode="Code";
		/// <summary>
		/// OperatorID:操作员 
		/// </summary>
		[NonSerialized]
		public static string FieldOperatorID="OperatorID";
		/// <summary>
		/// Kind_no:票类 
		/// </summary>
		[NonSerialized]
		public static string FieldKind_no="Kind_no";
		/// <summary>
		/// TerminalNum:售票电脑编号 
		/// </summary>
		[NonSerialized]
		public static string FieldTerminalNum="TerminalNum";
		/// <summary>
		/// CardNO:票号 
		/// </summary>
		[NonSerialized]
		public static string FieldCardNO="CardNO";
		/// <summary>
		/// Enabled:有效 
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled="Enabled";
		/// <summary>
		/// DeletionStateCode:删除标记 
		/// </summary>
		[NonSerialized]
		public static string FieldDeletionStateCode="DeletionStateCode";
		/// <summary>
		/// SortCode:排序码 
		/// </summary>
		[NonSerialized]
		public static string FieldSortCode="SortCode";
		/// <summary>
		/// Description:备注 
		/// </summary>
		[NonSerialized]
		public static string FieldDescription="Description";
		/// <summary>
		/// CreateOn:创建日期 
		/// </summary>
		[NonSerialized]
		public static string FieldCreateOn="CreateOn";
		/// <summary>
		/// CreateUserId:创建用户主键 
		/// </summary>
		[NonSerialized]
		public static string FieldCreateUserId="CreateUserId";
		/// <summary>
		/// CreateBy:创建用户 
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy="CreateBy";
		/// <summary>
		/// ModifiedOn:修改日期 
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedOn="ModifiedOn";
		/// <summary>
		/// ModifiedUserId:修改用户主键 
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedUserId="ModifiedUserId";
		/// <summary>
		/// ModifiedBy:修改用户 
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedBy="ModifiedBy";
		/// <summary>
		/// VipCheckCode:会员校验码 
		/// </summary>
		[NonSerialized]
		public static string FieldVipCheckCode="VipCheckCode";
		/// <summary>
		/// GUID:GUID 
		/// </summary>
		[NonSerialized]
		public static string FieldGUID="GUID";

		#endregion

		#region 字段

		/// <summary>
		/// Nullable, so the key stays null until it is assigned or loaded.
		/// </summary>
		private int? id;
		/// <summary>
		/// 主键
		/// </summary>
		[ColumnAttribute("Id","主键")]
		public int? Id
		{
			get
			{
				return this.id;
			}
			set
			{

				this.id = value;
			}
		}
		private string name;
		/// <summary>
		/// Name
		/// </summary>
		[ColumnAttribute("Name","Name")]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{

				this.name = value;
			}
		}
		private string code;
		/// <summary>
		/// 编号
		/// </summary>
		[ColumnAttribute("Code","编号")]
		public string Code
		{
			get
			{
				return this.code;
			}
			set
			{

				this.code = value;
			}
		}
		/// <summary>
		/// The operator is held as an int? number rather than a name, and stays null until it is
		/// set or loaded.
		/// </summary>
		private int? operatorID;
		/// <summary>
		/// 操作员
		/// </summary>
		[ColumnAttribute("OperatorID","操作员")]
		public int? OperatorID
		{
			get
			{
				return this.operatorID;
			}
			set
			{

				this.operatorID = value;
			}
		}
		/// <summary>
		/// The backing field is kindNo, while the property and the column are Kind_no; loading uses
		/// FieldKind_no, not this field's name.
		/// </summary>
		private int? kindNo;
		/// <summary>
		/// 票类
		/// </summary>
		[ColumnAttribute("Kind_no","票类")]
		public int? Kind_no
		{
			get
			{
				return this.kindNo;
			}
			set
			{

				this.kindNo = value;
			}
		}
		private string terminalNum;
		/// <summary>
		/// 售票电脑编号
		/// </summary>
		[ColumnAttribute("TerminalNum","售票电脑编号")]
		public string TerminalNum
		{
			get
			{
				return this.terminalNum;
			}
			set
			{

				this.terminalNum = value;
			}
		}
		private string cardNO;
		/// <summary>
		/// 票号
		/// </summary>
		[ColumnAttribute("CardNO","票号")]
		public string CardNO
		{
			get
			{
				return this.cardNO;
			}
			set
			{

				this.cardNO = value;
			}
		}
		/// <summary>
		/// Enabled and DeletionStateCode are int? rather than bool, so they keep whatever integer
		/// the column supplies.
		/// </summary>
		private int? enabled;
		/// <summary>
		/// 有效
		/// </summary>
		[ColumnAttribute("Enabled","有效")]
		public int? Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{

				this.enabled = value;
			}
		}
		private int? deletionStateCode;
		/// <summary>
		/// 删除标记
		/// </summary>
		[ColumnAttribute("DeletionStateCode","删除标记")]
		public int? DeletionStateCode
		{
			get
			{
				return this.deletionStateCode;
			}
			set
			{

				this.deletionStateCode = value;
			}
		}
		private int? sortCode;
		/// <summary>
		/// 排序码
		/// </summary>
		[ColumnAttribute("SortCode","排序码")]
		public int? SortCode
		{
			get
			{
				return this.sortCode;
			}
			set
			{

				this.sortCode = value;
			}
		}
		private string description;
		/// <summary>
		/// 备注
		/// </summary>
		[ColumnAttribute("Description","备注")]
		public string Description
		{
			get
			{
				return this.description;
			}
			set
			{

				this.description = value;
			}
		}
		/// <summary>
		/// DateTime? allows either timestamp to remain null on an entity made with the default
		/// constructor.
		/// </summary>
		private DateTime? createOn;
		/// <summary>
		/// 创建日期
		/// </summary>
		[ColumnAttribute("CreateOn","创建日期")]
		public DateTime? CreateOn
		{
			get
			{
				return this.createOn;
			}
			set
			{

				this.createOn = value;
			}
		}
		private string createUserId;
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[ColumnAttribute("CreateUserId","创建用户主键")]
		public string CreateUserId
		{
			get
			{
				return this.createUserId;
			}
			set
			{

				this.createUserId = value;
			}
		}
		private string createBy;
		/// <summary>
		/// 创建用户
		/// </summary>
		[ColumnAttribute("CreateBy","创建用户")]
		public string CreateBy
		{
			get
			{
				return this.createBy;
			}
			set
			{

				this.createBy = value;
			}
		}
		private DateTime? modifiedOn;
		/// <summary>
		/// 修改日期
		/// </summary>
		[ColumnAttribute("ModifiedOn","修改日期")]
		public DateTime? ModifiedOn
		{
			get
			{
				return this.modifiedOn;
			}
			set
			{

				this.modifiedOn = value;
			}
		}
		private string modifiedUserId;
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[ColumnAttribute("ModifiedUserId","修改用户主键")]
		public string ModifiedUserId
		{
			get
			{
				return this.modifiedUserId;
			}
			set
			{

				this.modifiedUserId = value;
			}
		}
		private string modifiedBy;
		/// <summary>
		/// 修改用户
		/// </summary>
		[ColumnAttribute("ModifiedBy","修改用户")]
		public string ModifiedBy
		{
			get
			{
				return this.modifiedBy;
			}
			set
			{

				this.modifiedBy = value;
			}
		}
		private string vipCheckCode;
		/// <summary>
		/// 会员校验码
		/// </summary>
		[ColumnAttribute("VipCheckCode","会员校验码")]
		public string VipCheckCode
		{
			get
			{
				return this.vipCheckCode;
			}
			set
			{

				this.vipCheckCode = value;
			}
		}
		/// <summary>
		/// The backing field is a plain string, so any text can be assigned; nothing here parses or
		/// generates a Guid value.
		/// </summary>
		private string guid;
		/// <summary>
		/// GUID
		/// </summary>
		[ColumnAttribute("GUID","GUID")]
		public string GUID
		{
			get
			{
				return this.guid;
			}
			set
			{

				this.guid = value;
			}
		}
		#endregion
	}
}
