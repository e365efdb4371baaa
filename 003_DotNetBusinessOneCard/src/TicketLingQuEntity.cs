/*
 * Maps one row of the TicketLingQu table onto a serializable object that has one nullable property
 * per column. The static Field* strings hold the column names. Both GetFrom overloads read every
 * one of those columns from a DataRow or from a reader's current record, pass each value through
 * BaseBusinessLogic, and assign the result to the matching property. The constructors that take a
 * row, reader or table only delegate to GetFrom or GetSingle, while GetList builds a separate
 * entity for each row. Column names must therefore match across the Field* constants, the
 * ColumnAttribute arguments and the real table.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Only the instance fields behind the properties go into the serialized form; the static
    /// column names belong to the type, not to any object.
    /// </summary>
    [Serializable()]
	public class TicketLingQuEntity : BaseEntity
    {     
		/// <summary>
		/// TableName and the Field* names below are public, static and writable, so assigning one
		/// changes what every later GetFrom call reads, for all instances.
		/// </summary>
		[NonSerialized]
        public static string TableName = "TicketLingQu";

		[NonSerialized]
		public static string FieldId = "Id";

		[NonSerialized]
		public static string FieldName = "Name";

		[NonSerialized]
		public static string FieldCode = "Code";

		[NonSerialized]
		public static string FieldOperatorID = "OperatorID";

		[NonSerialized]
		public static string FieldKind_no = "Kind_no";

		[NonSerialized]
		public static string FieldTerminalNum = "TerminalNum";

		[NonSerialized]
		public static string FieldCardNO = "CardNO";

		[NonSerialized]
		public static string FieldEnabled = "Enabled";

		[NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";

		[NonSerialized]
		public static string FieldSortCode = "SortCode";

		[NonSerialized]
		public static string FieldDescription = "Description";

		[NonSerialized]
		public static string FieldCreateOn = "CreateOn";

		[NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";

		[NonSerialized]
		public static string FieldCreateBy = "CreateBy";

		[NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";

		[NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";

		[NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";

		#region Model
		/// <summary>
		/// Every backing field starts as null, so an entity made with the parameterless constructor
		/// reports null for each column until GetFrom fills it.
		/// </summary>
		private int? _id;
		/// <summary>
		/// 主键
		///</summary>
		[ColumnAttribute("Id","主键")]
		public int? Id
		{
			get { return _id; }
			set {  _id=value;  }
		}
		
		private string _name;
		/// <summary>
		/// Name
		///</summary>
		[ColumnAttribute("Name","Name")]
		public string Name
		{
			get { return _name; }
			set {  _name=value;  }
		}
		
		private string _code;
		/// <summary>
		/// 编号
		///</summary>
		[ColumnAttribute("Code","编号")]
		public string Code
		{
			get { return _code; }
			set {  _code=value;  }
		}
		
		/// <summary>
		/// OperatorID is a nullable int, while CreateUserId and ModifiedUserId further down are
		/// strings, so user keys are not held in one type across this class.
		/// </summary>
		private int? _operatorid;
		/// <summary>
		/// 操作员
		///</summary>
		[ColumnAttribute("OperatorID","操作员")]
		public int? OperatorID
		{
			get { return _operatorid; }
			set {  _operatorid=value;  }
		}
		
		private int? _kind_no;
		/// <summary>
		/// 票类
		///</summary>
		[ColumnAttribute("Kind_no","票类")]
		public int? Kind_no
		{
			get { return _kind_no; }
			set {  _kind_no=value;  }
		}
		
		private string _terminalnum;
		/// <summary>
		/// 售票电脑编号
		///</summary>
		[ColumnAttribute("TerminalNum","售票电脑编号")]
		public string TerminalNum
		{
			get { return _terminalnum; }
			set {  _terminalnum=value;  }
		}
		
		private string _cardno;
		/// <summary>
		/// 票号
		///</summary>
		[ColumnAttribute("CardNO","票号")]
		public string CardNO
		{
			get { return _cardno; }
			set {  _cardno=value;  }
		}
		
		/// <summary>
		/// Enabled and DeletionStateCode are held as nullable ints rather than bools, so callers
		/// compare them against numbers.
		/// </summary>
		private int? _enabled;
		/// <summary>
		/// 有效
		///</summary>
		[ColumnAttribute("Enabled","有效")]
		public int? Enabled
		{
			get { return _enabled; }
			set {  _enabled=value;  }
		}
		
		private int? _deletionstatecode;
		/// <summary>
		/// 删除标记
		///</summary>
		[ColumnAttribute("DeletionStateCode","删除标记")]
		public int? DeletionStateCode
		{
			get { return _deletionstatecode; }
			set {  _deletionstatecode=value;  }
		}
		
		private int? _sortcode;
		/// <summary>
		/// 排序码
		///</summary>
		[ColumnAttribute("SortCode","排序码")]
		public int? SortCode
		{
			get { return _sortcode; }
			set {  _sortcode=value;  }
		}
		
		private string _description;
		/// <summary>
		/// 备注
		///</summary>
		[ColumnAttribute("Description","备注")]
		public string Description
		{
			get { return _description; }
			set {  _description=value;  }
		}
		
		/// <summary>
		/// CreateOn and ModifiedOn are set only from the source row through ConvertToDateTime;
		/// nothing in this class stamps them with the current time.
		/// </summary>
		private DateTime? _createon;
		/// <summary>
		/// 创建日期
		///</summary>
		[ColumnAttribute("CreateOn","创建日期")]
		public DateTime? CreateOn
		{
			get { return _createon; }
			set {  _createon=value;  }
		}
		
		private string _createuserid;
		/// <summary>
		/// 创建用户主键
		///</summary>
		[ColumnAttribute("CreateUserId","创建用户主键")]
		public string CreateUserId
		{
			get { return _createuserid; }
			set {  _createuserid=value;  }
		}
		
		private string _createby;
		/// <summary>
		/// 创建用户
		///</summary>
		[ColumnAttribute("CreateBy","创建用户")]
		public string CreateBy
		{
			get { return _createby; }
			set {  _createby=value;  }
		}
		
		private DateTime? _modifiedon;
		/// <summary>
		/// 修改日期
		///</summary>
		[ColumnAttribute("ModifiedOn","修改日期")]
		public DateTime? ModifiedOn
		{
			get { return _modifiedon; }
			set {  _modifiedon=value;  }
		}
		
		private string _modifieduserid;
		/// <summary>
		/// 修改用户主键
		///</summary>
		[ColumnAttribute("ModifiedUserId","修改用户主键")]
		public string ModifiedUserId
		{
			get { return _modifieduserid; }
			set {  _modifieduserid=value;  }
		}
		
		private string _modifiedby;
		/// <summary>
		/// 修改用户
		///</summary>
		[ColumnAttribute("ModifiedBy","修改用户")]
		public string ModifiedBy
		{
			get { return _modifiedby; }
			set {  _modifiedby=value;  }
		}
		#endregion

		#region 构造函数
		/// <summary>
		/// 初始化
		///</summary>
		public TicketLingQuEntity()
		{
		}

		public TicketLingQuEntity(DataRow dataRow)
		{
			// Fills the new object straight away and fails under the same conditions as
			// GetFrom(DataRow).
			GetFrom(dataRow);
		}
		
		public TicketLingQuEntity(IDataReader dataReader)
		{
			// Reads only the reader's current record, so the caller must already have moved it
			// onto a row with Read(); the reader is neither advanced nor closed here.
			GetFrom(dataReader);
		}
		
		public TicketLingQuEntity(DataTable dataTable)
		{
			// The value GetSingle returns is dropped, so a null or empty table yields an entity
			// whose properties are all null rather than a null reference.
			GetSingle(dataTable);
		}
		#endregion

		/// <summary>
		/// 得到对象从记录集
		///</summary>
		public TicketLingQuEntity GetSingle(DataTable dataTable)
		{
		    // A null table or one with no rows returns null instead of throwing, and this object
		    // is left unchanged.
		    if(dataTable==null || dataTable.Rows.Count==0)
		    {
		         return null;
		    }
			// Only the first row is copied because the break ends the loop after one pass: with
			// three rows, rows two and three are ignored.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				this.GetFrom(dataRow);
				break;
			}
			// Returns the same instance that was just filled, not a copy.
			return this;
		}
		
	    /// <summary>
		/// 得到对象列表从记录集
		///</summary>
		public List<TicketLingQuEntity> GetList(DataTable dataTable)
		{
		    // Builds fresh entities and never touches this object, so it can be called on any
		    // instance, even an empty one.
		    List<TicketLingQuEntity> res = new List<TicketLingQuEntity>();
			// Unlike GetSingle there is no null check, so a null table throws when Rows is read;
			// an empty table returns an empty list.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				// Each element goes through the DataRow constructor, so one row lacking a column
				// makes the whole call throw.
				res.Add(new TicketLingQuEntity(dataRow));
			}
			return res;
		}

		/// <summary>
		/// 从DataRow获取相应属性值到对象
		///</summary>
		public TicketLingQuEntity GetFrom(DataRow dataRow)
		{
			// The DataRow indexer throws ArgumentException for a column name it does not have, so
			// the row must carry all seventeen columns even when a caller needs only a few.
			this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			this.OperatorID = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperatorID]);
			this.Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
			this.TerminalNum = BaseBusinessLogic.ConvertToString(dataRow[FieldTerminalNum]);
			this.CardNO = BaseBusinessLogic.ConvertToString(dataRow[FieldCardNO]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// Returning this lets a call such as new TicketLingQuEntity().GetFrom(row) be used
			// directly as an expression.
			return this;
		}
		
		/// <summary>
		/// 从DataReader获取相应属性值到对象
		///</summary>
		public TicketLingQuEntity GetFrom(IDataReader dataReader)
		{
			// Same column list, conversions and order as the DataRow overload; a column added to
			// one overload must be added to the other.
			this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			this.OperatorID = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperatorID]);
			this.Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
			this.TerminalNum = BaseBusinessLogic.ConvertToString(dataReader[FieldTerminalNum]);
			this.CardNO = BaseBusinessLogic.ConvertToString(dataReader[FieldCardNO]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			return this;
		}
		
	}
}
