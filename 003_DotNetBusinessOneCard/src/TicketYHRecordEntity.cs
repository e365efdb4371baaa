/*
 * Loads one TicketYHRecord row into this serializable entity from ADO.NET data: a DataRow, the
 * current record of an IDataReader, or the first row of a DataTable. Every load path ends in one
 * of the two GetFrom overloads. Each overload copies the same nineteen columns into the properties
 * through BaseBusinessLogic converters and finds each column by its public static Field* name.
 * GetSingle fills the current instance, while GetList creates a new entity for each row. The
 * properties are plain holders without checks, so any value assigned to them, null included, is
 * stored as given.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    	/// <summary>
	/// 游惠记录-TicketYHRecord
	/// </summary>
	[Serializable]
	public class TicketYHRecordEntity:BaseEntity
	{
		#region 构造函数
		/// <summary>
		/// Leaves every property null, for callers that fill the record through the setters rather
		/// than from data.
		/// </summary>
		public TicketYHRecordEntity()
		{}

		/// <summary>
		/// Fills the new instance at once through GetFrom(DataRow); GetList relies on this to build
		/// one entity per row.
		/// </summary>
		public TicketYHRecordEntity( DataRow dataRow )
		{
			GetFrom( dataRow );
		}

		/// <summary>
		/// Reads the reader's current record, so the caller must already have called Read() and got
		/// true; nothing here advances or closes the reader.
		/// </summary>
		public TicketYHRecordEntity( IDataReader dataReader )
		{
			GetFrom( dataReader );
		}

		/// <summary>
		/// Delegates to GetSingle and ignores its return value. With a null or empty table the
		/// object is still created, with all properties left null. With several rows, only the
		/// first is loaded.
		/// </summary>
		public TicketYHRecordEntity( DataTable dataTable )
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
		public TicketYHRecordEntity GetSingle( DataTable dataTable )
		{
			// A null table and a table with zero rows both return null rather than a half-filled
			// entity, and the instance itself is left untouched.
			if ( dataTable == null || dataTable.Rows.Count == 0 )
			{
				return null;
			}
			else
			{
				// The return inside the loop means only the first row is ever read, so the loop
				// works as a read of Rows[0]. For a three-row table, rows two and three are
				// ignored.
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
		public System.Collections.Generic.List<TicketYHRecordEntity> GetList( DataTable dataTable )
		{
			// Builds new entities and never changes this instance, so any instance can serve as
			// the caller. An empty table yields an empty list. The table must not be null, because
			// Rows is read without a check.
			System.Collections.Generic.List<TicketYHRecordEntity> modelList = new System.Collections.Generic.List<TicketYHRecordEntity>();
			foreach(DataRow dataRow in dataTable.Rows)
			{
				// Each element is built through the DataRow constructor, so the list keeps the
				// table's row order.
				modelList.Add( new TicketYHRecordEntity( dataRow ) );
			}
			return modelList;
		}
		/// <summary>
		/// 从数据行中获取游惠记录
		/// </summary>
		/// <param name="dataRow">数据记录</param>
		/// <returns>游惠记录</returns>
		public TicketYHRecordEntity GetFrom( DataRow dataRow )
		{
				// Overwrites every property from the row, keyed by the static Field* column names.
				// The row's table must contain each of those columns, or the DataRow indexer
				// throws partway through, after the earlier properties have already been
				// overwritten.
				Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
				Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
				Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
				CardNO = BaseBusinessLogic.ConvertToString(dataRow[FieldCardNO]);
				// Kind_no, Orderno, Enabled, DeletionStateCode and SortCode are all read with
				// ConvertToInt to suit their int? properties.
				Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
				Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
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
				// CZRecordID is read as text, unlike the int Id column, so it holds the string
				// form the source row carries.
				CZRecordID = BaseBusinessLogic.ConvertToString(dataRow[FieldCZRecordID]);
				YouHuiType = BaseBusinessLogic.ConvertToString(dataRow[FieldYouHuiType]);
				// The discount value is read as decimal, which keeps amounts such as 12.50 or 0.85
				// exact, without the binary rounding a double would apply.
				YouHuiValue = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYouHuiValue]);
			// Returns the same instance rather than a copy, so GetSingle can hand it back
			// directly.
			return this;
		}
		/// <summary>
		/// 从数据读取器中获取游惠记录
		/// </summary>
		/// <param name="dataReader">数据读取器</param>
		/// <returns>游惠记录</returns>
		public TicketYHRecordEntity GetFrom(IDataReader dataReader)
		{
				// Reads the same nineteen columns in the same order as the DataRow overload, but
				// from the reader's current record. When adding or renaming a column, change the
				// Field* name and the matching line in both overloads together.
				Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
				Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
				Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
				CardNO = BaseBusinessLogic.ConvertToString(dataReader[FieldCardNO]);
				Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
				Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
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
				CZRecordID = BaseBusinessLogic.ConvertToString(dataReader[FieldCZRecordID]);
				YouHuiType = BaseBusinessLogic.ConvertToString(dataReader[FieldYouHuiType]);
				YouHuiValue = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYouHuiValue]);
			return this;
		}
		#endregion

		#region 数据表、数据项名称
		/// <summary>
		/// 数据表名:TicketYHRecord
		/// </summary>
		[NonSerialized]
		public static string TableName="TicketYHRecord";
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
		/// CardNO:票号 
		/// </summary>
		[NonSerialized]
		public static string FieldCardNO="CardNO";
		/// <summary>
		/// Kind_no:票类 
		/// </summary>
		[NonSerialized]
		public static string FieldKind_no="Kind_no";
		/// <summary>
		/// Orderno:售票单号 
		/// </summary>
		[NonSerialized]
		public static string FieldOrderno="Orderno";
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
		/// CZRecordID:采摘记录id 
		/// </summary>
		[NonSerialized]
		public static string FieldCZRecordID="CZRecordID";
		/// <summary>
		/// YouHuiType:优惠方式 
		/// </summary>
		[NonSerialized]
		public static string FieldYouHuiType="YouHuiType";
		/// <summary>
		/// YouHuiValue:优惠值 
		/// </summary>
		[NonSerialized]
		public static string FieldYouHuiValue="YouHuiValue";

		#endregion

		#region 字段

		/// <summary>
		/// Nullable, so a new entity holds no key until one is set or loaded.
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
		/// The backing field is named kindNo, while the property and the column are Kind_no; the
		/// column lookup uses FieldKind_no, not this field's name.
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
		private int? orderno;
		/// <summary>
		/// 售票单号
		/// </summary>
		[ColumnAttribute("Orderno","售票单号")]
		public int? Orderno
		{
			get
			{
				return this.orderno;
			}
			set
			{

				this.orderno = value;
			}
		}
		/// <summary>
		/// Enabled and DeletionStateCode are int? flags rather than bool, so they carry whatever
		/// integer the column holds.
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
		/// DateTime? lets both timestamps stay null on an entity built with the default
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
		private string czRecordID;
		/// <summary>
		/// 采摘记录id
		/// </summary>
		[ColumnAttribute("CZRecordID","采摘记录id")]
		public string CZRecordID
		{
			get
			{
				return this.czRecordID;
			}
			set
			{

				this.czRecordID = value;
			}
		}
		private string youHuiType;
		/// <summary>
		/// 优惠方式
		/// </summary>
		[ColumnAttribute("YouHuiType","优惠方式")]
		public string YouHuiType
		{
			get
			{
				return this.youHuiType;
			}
			set
			{

				this.youHuiType = value;
			}
		}
		/// <summary>
		/// decimal? lets an unset discount be null, which stays distinct from a real value of 0.
		/// </summary>
		private decimal? youHuiValue;
		/// <summary>
		/// 优惠值
		/// </summary>
		[ColumnAttribute("YouHuiValue","优惠值")]
		public decimal? YouHuiValue
		{
			get
			{
				return this.youHuiValue;
			}
			set
			{

				this.youHuiValue = value;
			}
		}
		#endregion
	}
}
