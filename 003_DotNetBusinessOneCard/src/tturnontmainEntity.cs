/*
 * Holds one payment-slip header record of the tturnon_tmain table: hand-over and receiving user
 * names, a hand-over time, and sort, deletion, enabled and audit columns. The DataRow, IDataReader
 * and DataTable constructors route to GetFrom or GetSingle. GetFrom copies each column, found by
 * the static Field* names below, into a nullable property. GetList produces one new entity per
 * DataRow through the DataRow constructor. Nothing is shared between instances except those static
 * name strings.
 */
namespace DotNet.Business.OneCard
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using System.ComponentModel;
	using DotNet.Utilities;
	/// <summary>
	/// 缴款单-交款人向政工处换票-抬头缴款单
	/// </summary>
	[Serializable]
	public class tturnontmainEntity : BaseEntity
	{
		/// <summary>
		/// Creates an empty header with every property null; nothing is loaded.
		/// </summary>
		public tturnontmainEntity()
		{}
		#region Model
		/// <summary>
		/// Every field is nullable, so a header filled by hand can leave any column, including Id,
		/// unset.
		/// </summary>
		private int? _id;
		private string _code;
		private string _name;
		/// <summary>
		/// Turn_user and Rec_user are plain strings, not user keys; nothing here ties them to
		/// CreateUserId or any other id.
		/// </summary>
		private string _turn_user;
		private string _rec_user;
		/// <summary>
		/// The hand-over time is kept apart from CreateOn and ModifiedOn, so it can differ from
		/// when the record was written.
		/// </summary>
		private DateTime? _turn_dt;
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
		[ColumnAttribute("Id", "主键")]
		public int? Id
		{
			get{ return _id; }
			set{ _id = value; }
		}
		/// <summary>
		/// 编号
		/// </summary>
		[ColumnAttribute("Code", "编号")]
		public string Code
		{
			get{ return _code; }
			set{ _code = value; }
		}
		/// <summary>
		/// 缴款摘要1
		/// </summary>
		[ColumnAttribute("Name", "缴款摘要1")]
		public string Name
		{
			get{ return _name; }
			set{ _name = value; }
		}
		/// <summary>
		/// 上缴人
		/// </summary>
		[ColumnAttribute("Turn_user", "上缴人")]
		public string Turn_user
		{
			get{ return _turn_user; }
			set{ _turn_user = value; }
		}
		/// <summary>
		/// 收款人
		/// </summary>
		[ColumnAttribute("Rec_user", "收款人")]
		public string Rec_user
		{
			get{ return _rec_user; }
			set{ _rec_user = value; }
		}
		/// <summary>
		/// 缴款时间
		/// </summary>
		[ColumnAttribute("Turn_dt", "缴款时间")]
		public DateTime? Turn_dt
		{
			get{ return _turn_dt; }
			set{ _turn_dt = value; }
		}
		/// <summary>
		/// 顺序码
		/// </summary>
		[ColumnAttribute("SortCode", "顺序码")]
		public int? SortCode
		{
			get{ return _sortcode; }
			set{ _sortcode = value; }
		}
		/// <summary>
		/// 删除标记
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode
		{
			get{ return _deletionstatecode; }
			set{ _deletionstatecode = value; }
		}
		/// <summary>
		/// 有效
		/// </summary>
		[ColumnAttribute("Enabled", "有效")]
		public int? Enabled
		{
			get{ return _enabled; }
			set{ _enabled = value; }
		}
		/// <summary>
		/// 备注
		/// </summary>
		[ColumnAttribute("Description", "备注")]
		public string Description
		{
			get{ return _description; }
			set{ _description = value; }
		}
		/// <summary>
		/// 创建日期
		/// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
		public DateTime? CreateOn
		{
			get{ return _createon; }
			set{ _createon = value; }
		}
		/// <summary>
		/// 创建用户主键
		/// </summary>
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			get{ return _createuserid; }
			set{ _createuserid = value; }
		}
		/// <summary>
		/// 创建用户
		/// </summary>
		[ColumnAttribute("CreateBy", "创建用户")]
		public string CreateBy
		{
			get{ return _createby; }
			set{ _createby = value; }
		}
		/// <summary>
		/// 修改日期
		/// </summary>
		[ColumnAttribute("ModifiedOn", "修改日期")]
		public DateTime? ModifiedOn
		{
			get{ return _modifiedon; }
			set{ _modifiedon = value; }
		}
		/// <summary>
		/// 修改用户主键
		/// </summary>
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
		public string ModifiedUserId
		{
			get{ return _modifieduserid; }
			set{ _modifieduserid = value; }
		}
		/// <summary>
		/// 修改用户
		/// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			get{ return _modifiedby; }
			set{ _modifiedby = value; }
		}
		#endregion Model
		#region 方法
		/// <summary>
		/// Fills from a DataRow; every Field* column must exist in the row's table, because the
		/// string indexer throws ArgumentException for a missing name.
		/// </summary>
		public tturnontmainEntity(DataRow dataRow)
		{
			this.GetFrom(dataRow);
		}
		/// <summary>
		/// Uses whatever record the reader is positioned on, so Read must have returned true first.
		/// The reader is neither moved nor closed here.
		/// </summary>
		public tturnontmainEntity(IDataReader dataReader)
		{
			this.GetFrom(dataReader);
		}
		/// <summary>
		/// GetSingle's return value is dropped, so for a null or empty table the caller still gets
		/// an object, with all properties null.
		/// </summary>
		public tturnontmainEntity(DataTable dataTable)
		{
			this.GetSingle(dataTable);
		}
		/// <summary>
		/// 实体类tturnontmain得到一个对象实体，来自DataTable的第一行
		/// </summary>
		public tturnontmainEntity GetSingle(DataTable dataTable)
		{
			// A null table and a table with zero rows both give null here instead of an exception.
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				return null;
			}
		
			// Only the first row is mapped; the break ends the loop after one pass, whatever the
			// row count.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				this.GetFrom(dataRow);
				break;
			}
			// Returns the current object after mutating it, so the returned reference and this are
			// the same instance.
			return this;
		}
		/// <summary>
		/// 实体类tturnontmain得到DataTable
		/// </summary>
		public List<tturnontmainEntity> GetList(DataTable dataTable)
		{
			// Builds new entities and never touches this one. A zero-row table returns an empty
			// list, but a null table throws because Rows is read without a check.
			List<tturnontmainEntity> ls = new List<tturnontmainEntity>();
			foreach (DataRow dataRow in dataTable.Rows)
			{
				ls.Add(new tturnontmainEntity(dataRow));
			}
			return ls;
		}
		/// <summary>
		/// 实体类tturnontmain得到从一个DataRow
		/// </summary>
		public tturnontmainEntity GetFrom(DataRow dataRow)
		{
			// Each assignment reads one column by its constant name and converts it with the
			// matching BaseBusinessLogic helper: ConvertToInt for int?, ConvertToString for
			// string, ConvertToDateTime for DateTime?.
			this.Id = BaseBusinessLogic.ConvertToInt(dataRow[tturnontmainEntity.FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[tturnontmainEntity.FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[tturnontmainEntity.FieldName]);
			this.Turn_user = BaseBusinessLogic.ConvertToString(dataRow[tturnontmainEntity.FieldTurn_user]);
			this.Rec_user = BaseBusinessLogic.ConvertToString(dataRow[tturnontmainEntity.FieldRec_user]);
			// Turn_dt is one of three DateTime? columns, alongside CreateOn and ModifiedOn, all
			// read through ConvertToDateTime.
			this.Turn_dt = BaseBusinessLogic.ConvertToDateTime(dataRow[tturnontmainEntity.FieldTurn_dt]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tturnontmainEntity.FieldSortCode]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tturnontmainEntity.FieldDeletionStateCode]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tturnontmainEntity.FieldEnabled]);
			this.Description = BaseBusinessLogic.ConvertToString(dataRow[tturnontmainEntity.FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tturnontmainEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tturnontmainEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tturnontmainEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tturnontmainEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tturnontmainEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tturnontmainEntity.FieldModifiedBy]);
			return this;
		}
		/// <summary>
		/// Mirrors the DataRow overload line for line. A column added to one overload must be added
		/// to the other, or records loaded through that path will leave it null.
		/// </summary>
		public tturnontmainEntity GetFrom(IDataReader dataReader)
		{
			this.Id = BaseBusinessLogic.ConvertToInt(dataReader[tturnontmainEntity.FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[tturnontmainEntity.FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[tturnontmainEntity.FieldName]);
			this.Turn_user = BaseBusinessLogic.ConvertToString(dataReader[tturnontmainEntity.FieldTurn_user]);
			this.Rec_user = BaseBusinessLogic.ConvertToString(dataReader[tturnontmainEntity.FieldRec_user]);
			this.Turn_dt = BaseBusinessLogic.ConvertToDateTime(dataReader[tturnontmainEntity.FieldTurn_dt]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tturnontmainEntity.FieldSortCode]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tturnontmainEntity.FieldDeletionStateCode]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tturnontmainEntity.FieldEnabled]);
			this.Description = BaseBusinessLogic.ConvertToString(dataReader[tturnontmainEntity.FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tturnontmainEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tturnontmainEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tturnontmainEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tturnontmainEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tturnontmainEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tturnontmainEntity.FieldModifiedBy]);
			return this;
		}
		#endregion
		#region 属性名
		/// <summary>
		/// The table name carries an underscore that the class name lacks, so it cannot be derived
		/// from the type name. Like the column names, it is a mutable static shared by all
		/// instances.
		/// </summary>
		[NonSerialized]
		public static string TableName = "tturnon_tmain";
		/// <summary>
		/// Each Field* string equals the first ColumnAttribute argument of its property; for
		/// example FieldTurn_dt and Turn_dt both use "Turn_dt".
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";
		[NonSerialized]
		public static string FieldCode = "Code";
		[NonSerialized]
		public static string FieldName = "Name";
		[NonSerialized]
		public static string FieldTurn_user = "Turn_user";
		[NonSerialized]
		public static string FieldRec_user = "Rec_user";
		[NonSerialized]
		public static string FieldTurn_dt = "Turn_dt";
		[NonSerialized]
		public static string FieldSortCode = "SortCode";
		[NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";
		[NonSerialized]
		public static string FieldEnabled = "Enabled";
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
		#endregion
	}
}
