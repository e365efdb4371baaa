/*
 * Maps one record of the LockerAutoRight table onto a serializable object with sixteen nullable
 * properties, including Status, ActTime and Cardno alongside the common audit columns. The
 * constructors route a DataRow or an IDataReader to GetFrom and a DataTable to GetSingle. GetFrom
 * pulls each column by its static Field name through the BaseBusinessLogic converters and returns
 * the same instance. GetList turns a whole table into a list of new entities, one per row. The
 * static names are shared by the type, and GetFrom assigns properties in the order they are
 * declared.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// Marked Serializable, so the private backing fields travel with an instance while the static
	/// table and column names stay at type level.
	/// </summary>
	[Serializable]
	public class LockerAutoRightEntity:BaseEntity
	{
		/// <summary>
		/// Leaves all sixteen properties null until they are set by hand or through GetFrom.
		/// </summary>
		public LockerAutoRightEntity()
		{}
		#region Model
		/// <summary>
		/// Backing fields use int?, DateTime? and string, so a missing value is held as null rather
		/// than 0 or DateTime.MinValue.
		/// </summary>
		private int? _id;
		private string _code;
		private string _name;
		private int? _status;
		/// <summary>
		/// Besides the two audit dates, ActTime is the only date field, and GetFrom fills it
		/// through the same ConvertToDateTime helper.
		/// </summary>
		private DateTime? _acttime;
		private string _cardno;
		private int? _sortcode;
		private int? _deletionstatecode;
		private int? _enabled;
		private string _description;
		private DateTime? _createon;
		private string _createuserid;
		private string _createby;
		private DateTime? _modifiedon;
		private string _modifieduserid;
		private string _modifiedby;
		/// <summary>
		/// 主键
		/// </summary>
		[ColumnAttribute("Id","主键")]
		public int? Id
		{
			set{ _id=value;}
			get{return _id;}
		}
		/// <summary>
		/// 编号
		/// </summary>
		[ColumnAttribute("Code","编号")]
		public string Code
		{
			set{ _code=value;}
			get{return _code;}
		}
		/// <summary>
		/// 名称
		/// </summary>
		[ColumnAttribute("Name","名称")]
		public string Name
		{
			set{ _name=value;}
			get{return _name;}
		}
		/// <summary>
		/// 任务状态
		/// </summary>
		[ColumnAttribute("Status","任务状态")]
		public int? Status
		{
			// Holds the raw nullable int read from the Status column; this class does not map its
			// values to named states.
			set{ _status=value;}
			get{return _status;}
		}
		/// <summary>
		/// 任务生成时间
		/// </summary>
		[ColumnAttribute("ActTime","任务生成时间")]
		public DateTime? ActTime
		{
			set{ _acttime=value;}
			get{return _acttime;}
		}
		/// <summary>
		/// 门票票号
		/// </summary>
		[ColumnAttribute("Cardno","门票票号")]
		public string Cardno
		{
			// Filled from the column named by FieldCardno; the property, its ColumnAttribute and
			// the Field string must keep the same name for the lookup to find it.
			set{ _cardno=value;}
			get{return _cardno;}
		}
		/// <summary>
		/// 顺序码
		/// </summary>
		[ColumnAttribute("SortCode","顺序码")]
		public int? SortCode
		{
			set{ _sortcode=value;}
			get{return _sortcode;}
		}
		/// <summary>
		/// 删除标记
		/// </summary>
		[ColumnAttribute("DeletionStateCode","删除标记")]
		public int? DeletionStateCode
		{
			set{ _deletionstatecode=value;}
			get{return _deletionstatecode;}
		}
		/// <summary>
		/// 有效
		/// </summary>
		[ColumnAttribute("Enabled","有效")]
		public int? Enabled
		{
			set{ _enabled=value;}
			get{return _enabled;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		[ColumnAttribute("Description","备注")]
		public string Description
		{
			set{ _description=value;}
			get{return _description;}
		}
		/// <summary>
		/// 创建日期
		/// </summary>
		[ColumnAttribute("CreateOn","创建日期")]
		public DateTime? CreateOn
		{
			set{ _createon=value;}
			get{return _createon;}
		}
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[ColumnAttribute("CreateUserId","创建用户主键")]
		public string CreateUserId
		{
			set{ _createuserid=value;}
			get{return _createuserid;}
		}
		/// <summary>
		/// 创建用户
		/// </summary>
		[ColumnAttribute("CreateBy","创建用户")]
		public string CreateBy
		{
			set{ _createby=value;}
			get{return _createby;}
		}
		/// <summary>
		/// 修改日期
		/// </summary>
		[ColumnAttribute("ModifiedOn","修改日期")]
		public DateTime? ModifiedOn
		{
			set{ _modifiedon=value;}
			get{return _modifiedon;}
		}
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[ColumnAttribute("ModifiedUserId","修改用户主键")]
		public string ModifiedUserId
		{
			set{ _modifieduserid=value;}
			get{return _modifieduserid;}
		}
		/// <summary>
		/// 修改用户
		/// </summary>
		[ColumnAttribute("ModifiedBy","修改用户")]
		public string ModifiedBy
		{
			set{ _modifiedby=value;}
			get{return _modifiedby;}
		}
 		#endregion Model

		/// <summary>
		/// Every column named by a Field string must exist in the row's table, or the DataRow
		/// indexer throws; a table without Status, ActTime or Cardno cannot be used here.
		/// </summary>
		public LockerAutoRightEntity(DataRow dataRow)
		{
			GetFrom(dataRow);
		}

		/// <summary>
		/// Reads only the reader's current record; the caller must call Read first and advances the
		/// reader itself.
		/// </summary>
		public LockerAutoRightEntity(IDataReader dataReader)
		{
			GetFrom(dataReader);
		}

		/// <summary>
		/// The result of GetSingle is discarded, so a null or empty table gives an entity with
		/// every property null rather than a null reference.
		/// </summary>
		public LockerAutoRightEntity(DataTable dataTable)
		{
		    GetSingle(dataTable);
		}
		/// <summary>
		/// Copies only the first row: given rows for cards A, B and C, the entity ends up holding
		/// A. With no rows or a null table, it returns null and this instance keeps its earlier
		/// values.
		/// </summary>
		public LockerAutoRightEntity GetSingle(DataTable dataTable)
		{
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				return null;
			}
			foreach (DataRow dataRow in dataTable.Rows)
			{
				this.GetFrom(dataRow);
				// Ends the loop after one row so later rows cannot overwrite it.
				break;
			}
		    return this;
		}
		/// <summary>
		/// Creates a new entity per row in table order without touching this instance; zero rows
		/// give an empty list, and a null table is not checked, so the caller must pass one.
		/// </summary>
		public List<LockerAutoRightEntity> GetList(DataTable dataTable)
		{
			var modelList = new List<LockerAutoRightEntity>();
			foreach (DataRow dataRow in dataTable.Rows)
			{
				modelList.Add(new LockerAutoRightEntity(dataRow));
			}
			return modelList;
		}

		/// <summary>
		/// Sets all sixteen properties, overwriting any earlier values, and returns this for
		/// chaining; what a DBNull or malformed value becomes is up to the BaseBusinessLogic
		/// converters.
		/// </summary>
		public LockerAutoRightEntity GetFrom(DataRow dataRow)
		{
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name=BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			Status = BaseBusinessLogic.ConvertToInt(dataRow[FieldStatus]);
			ActTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldActTime]);
			Cardno=BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			Description=BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId=BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy=BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId=BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy=BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
		    return this;
		}
		/// <summary>
		/// Mirrors the DataRow overload line for line, so a new column must be added to both.
		/// </summary>
		public LockerAutoRightEntity GetFrom(IDataReader dataReader)
		{
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Code=BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name=BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			Status = BaseBusinessLogic.ConvertToInt(dataReader[FieldStatus]);
			ActTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldActTime]);
			Cardno=BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			Description=BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			CreateUserId=BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			CreateBy=BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			ModifiedUserId=BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			ModifiedBy=BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
		    return this;
		}

        /// <summary>
        /// Table name for this entity, shared by every instance.
        /// </summary>
        [NonSerialized]
        public static string TableName = "LockerAutoRight";
        [NonSerialized]
        public static bool keyIsIdentity = true;

        // Field name
        [NonSerialized]
        public static string FieldId="Id";
        [NonSerialized]
        public static string FieldCode="Code";
        [NonSerialized]
        public static string FieldName="Name";
        /// <summary>
        /// Status, ActTime and Cardno are the column names this table has beyond those it shares
        /// with GuiGeGroupEntity.
        /// </summary>
        [NonSerialized]
        public static string FieldStatus="Status";
        [NonSerialized]
        public static string FieldActTime="ActTime";
        [NonSerialized]
        public static string FieldCardno="Cardno";
        [NonSerialized]
        public static string FieldSortCode="SortCode";
        [NonSerialized]
        public static string FieldDeletionStateCode="DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled="Enabled";
        [NonSerialized]
        public static string FieldDescription="Description";
        [NonSerialized]
        public static string FieldCreateOn="CreateOn";
        [NonSerialized]
        public static string FieldCreateUserId="CreateUserId";
        [NonSerialized]
        public static string FieldCreateBy="CreateBy";
        [NonSerialized]
        public static string FieldModifiedOn="ModifiedOn";
        [NonSerialized]
        public static string FieldModifiedUserId="ModifiedUserId";
        /// <summary>
        /// Last column name. A new column needs a Field string here, a property with its
        /// ColumnAttribute above and a line in each GetFrom overload.
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy="ModifiedBy";		
	}
}
