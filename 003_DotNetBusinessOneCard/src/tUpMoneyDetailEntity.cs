/*
 * Holds one payment-slip detail row of the tUpMoneyDetail table as nullable typed properties and
 * fills them from ADO.NET data. The DataRow and IDataReader constructors delegate to the matching
 * GetFrom overload, and the DataTable constructor delegates to GetSingle. GetList builds one new
 * entity per row through the DataRow constructor. GetFrom finds each column by the static Field*
 * names at the bottom, so those strings must match the column names in the source data. Apart from
 * those shared names, every property is a plain get/set over its own backing field.
 */
namespace DotNet.Business.OneCard
{
	using System;
	using System.Data;
	using System.Collections.Generic;
	using System.ComponentModel;
	using DotNet.Utilities;
	/// <summary>
	/// 缴款单明细
	/// </summary>
	[Serializable]
	public class tUpMoneyDetailEntity : BaseEntity
	{
		/// <summary>
		/// Leaves every property null, for callers that set values by hand instead of loading them
		/// from data.
		/// </summary>
		public tUpMoneyDetailEntity()
		{}
		#region Model
		/// <summary>
		/// Every backing field is a string or a nullable value type, so each can hold null. These
		/// private fields are the state that [Serializable] carries; the static Field* names are
		/// not part of it.
		/// </summary>
		private int? _id;
		private string _name;
		private string _code;
		/// <summary>
		/// Together with Tpaidfor_mainid this links the row to two other records; both are plain
		/// ints, and nothing here checks that the referenced rows exist.
		/// </summary>
		private int? _tupmoneyid;
		private int? _tpaidfor_mainid;
		/// <summary>
		/// Kept as decimal? rather than double so money keeps exact decimal digits; for example
		/// 0.1m + 0.2m is exactly 0.3m.
		/// </summary>
		private decimal? _upmoney;
		private int? _operatorid;
		private int? _enabled;
		private int? _deletionstatecode;
		private int? _sortcode;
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
		/// Name
		/// </summary>
		[ColumnAttribute("Name", "Name")]
		public string Name
		{
			get{ return _name; }
			set{ _name = value; }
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
		/// 上缴单id
		/// </summary>
		[ColumnAttribute("TUpMoneyid", "上缴单id")]
		public int? TUpMoneyid
		{
			get{ return _tupmoneyid; }
			set{ _tupmoneyid = value; }
		}
		/// <summary>
		/// 售票单号
		/// </summary>
		[ColumnAttribute("Tpaidfor_mainid", "售票单号")]
		public int? Tpaidfor_mainid
		{
			get{ return _tpaidfor_mainid; }
			set{ _tpaidfor_mainid = value; }
		}
		/// <summary>
		/// 售票单应上缴款
		/// </summary>
		[ColumnAttribute("Upmoney", "售票单应上缴款")]
		public decimal? Upmoney
		{
			get{ return _upmoney; }
			set{ _upmoney = value; }
		}
		/// <summary>
		/// 操作员
		/// </summary>
		[ColumnAttribute("OperatorID", "操作员")]
		public int? OperatorID
		{
			get{ return _operatorid; }
			set{ _operatorid = value; }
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
		/// 删除标记
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除标记")]
		public int? DeletionStateCode
		{
			get{ return _deletionstatecode; }
			set{ _deletionstatecode = value; }
		}
		/// <summary>
		/// 排序码
		/// </summary>
		[ColumnAttribute("SortCode", "排序码")]
		public int? SortCode
		{
			get{ return _sortcode; }
			set{ _sortcode = value; }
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
		/// The row must contain every column named by the Field* constants, because the DataRow
		/// string indexer throws ArgumentException for an unknown column name.
		/// </summary>
		public tUpMoneyDetailEntity(DataRow dataRow)
		{
			this.GetFrom(dataRow);
		}
		/// <summary>
		/// Reads the reader's current record, so the caller must already have called Read and seen
		/// it return true; this constructor does not advance or close the reader.
		/// </summary>
		public tUpMoneyDetailEntity(IDataReader dataReader)
		{
			this.GetFrom(dataReader);
		}
		/// <summary>
		/// The result of GetSingle is discarded here, so a null or empty table gives an instance
		/// with all properties null rather than a null reference.
		/// </summary>
		public tUpMoneyDetailEntity(DataTable dataTable)
		{
			this.GetSingle(dataTable);
		}
		/// <summary>
		/// 实体类tUpMoneyDetail得到一个对象实体，来自DataTable的第一行
		/// </summary>
		public tUpMoneyDetailEntity GetSingle(DataTable dataTable)
		{
			// Returns null rather than throwing for a missing or empty table, so direct callers of
			// this method must check the result.
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				return null;
			}
		
			// The break keeps only the first row; with three rows, rows two and three are ignored.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				this.GetFrom(dataRow);
				break;
			}
			// Returns this same instance, overwritten in place, not a new copy.
			return this;
		}
		/// <summary>
		/// 实体类tUpMoneyDetail得到DataTable
		/// </summary>
		public List<tUpMoneyDetailEntity> GetList(DataTable dataTable)
		{
			// Each row becomes a separate new entity, and this instance is left unchanged. An
			// empty table gives an empty list. Unlike GetSingle, this method has no null check, so
			// a null table throws when Rows is read.
			List<tUpMoneyDetailEntity> ls = new List<tUpMoneyDetailEntity>();
			foreach (DataRow dataRow in dataTable.Rows)
			{
				ls.Add(new tUpMoneyDetailEntity(dataRow));
			}
			return ls;
		}
		/// <summary>
		/// 实体类tUpMoneyDetail得到从一个DataRow
		/// </summary>
		public tUpMoneyDetailEntity GetFrom(DataRow dataRow)
		{
			// Each column is looked up by its static name constant and converted by a
			// BaseBusinessLogic helper. No property depends on another, so the order of these
			// assignments has no effect.
			this.Id = BaseBusinessLogic.ConvertToInt(dataRow[tUpMoneyDetailEntity.FieldId]);
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[tUpMoneyDetailEntity.FieldName]);
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[tUpMoneyDetailEntity.FieldCode]);
			this.TUpMoneyid = BaseBusinessLogic.ConvertToInt(dataRow[tUpMoneyDetailEntity.FieldTUpMoneyid]);
			this.Tpaidfor_mainid = BaseBusinessLogic.ConvertToInt(dataRow[tUpMoneyDetailEntity.FieldTpaidfor_mainid]);
			// Upmoney is the only column in this mapping read through ConvertToDecimal, which
			// matches its decimal? type.
			this.Upmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tUpMoneyDetailEntity.FieldUpmoney]);
			this.OperatorID = BaseBusinessLogic.ConvertToInt(dataRow[tUpMoneyDetailEntity.FieldOperatorID]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tUpMoneyDetailEntity.FieldEnabled]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tUpMoneyDetailEntity.FieldDeletionStateCode]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tUpMoneyDetailEntity.FieldSortCode]);
			this.Description = BaseBusinessLogic.ConvertToString(dataRow[tUpMoneyDetailEntity.FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tUpMoneyDetailEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tUpMoneyDetailEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tUpMoneyDetailEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tUpMoneyDetailEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tUpMoneyDetailEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tUpMoneyDetailEntity.FieldModifiedBy]);
			return this;
		}

		/// <summary>
		/// Same mapping as the DataRow overload, column for column. A new column must be added to
		/// both overloads and to the Field* list, or one of the two loading paths will leave it
		/// unset.
		/// </summary>
		public tUpMoneyDetailEntity GetFrom(IDataReader dataReader)
		{
			this.Id = BaseBusinessLogic.ConvertToInt(dataReader[tUpMoneyDetailEntity.FieldId]);
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[tUpMoneyDetailEntity.FieldName]);
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[tUpMoneyDetailEntity.FieldCode]);
			this.TUpMoneyid = BaseBusinessLogic.ConvertToInt(dataReader[tUpMoneyDetailEntity.FieldTUpMoneyid]);
			this.Tpaidfor_mainid = BaseBusinessLogic.ConvertToInt(dataReader[tUpMoneyDetailEntity.FieldTpaidfor_mainid]);
			this.Upmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tUpMoneyDetailEntity.FieldUpmoney]);
			this.OperatorID = BaseBusinessLogic.ConvertToInt(dataReader[tUpMoneyDetailEntity.FieldOperatorID]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tUpMoneyDetailEntity.FieldEnabled]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tUpMoneyDetailEntity.FieldDeletionStateCode]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tUpMoneyDetailEntity.FieldSortCode]);
			this.Description = BaseBusinessLogic.ConvertToString(dataReader[tUpMoneyDetailEntity.FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tUpMoneyDetailEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tUpMoneyDetailEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tUpMoneyDetailEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tUpMoneyDetailEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tUpMoneyDetailEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tUpMoneyDetailEntity.FieldModifiedBy]);
			return this;
		}
		#endregion
		#region 属性名
		/// <summary>
		/// These are the table and column names that GetFrom uses. They are public static and not
		/// readonly, so assigning one changes the lookups for every instance in the process.
		/// </summary>
		[NonSerialized]
		public static string TableName = "tUpMoneyDetail";
		/// <summary>
		/// Each Field* value equals the first ColumnAttribute argument on its property; for example
		/// FieldUpmoney and the Upmoney property both use "Upmoney". Keep the two in step when
		/// renaming a column.
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";
		[NonSerialized]
		public static string FieldName = "Name";
		[NonSerialized]
		public static string FieldCode = "Code";
		[NonSerialized]
		public static string FieldTUpMoneyid = "TUpMoneyid";
		[NonSerialized]
		public static string FieldTpaidfor_mainid = "Tpaidfor_mainid";
		[NonSerialized]
		public static string FieldUpmoney = "Upmoney";
		[NonSerialized]
		public static string FieldOperatorID = "OperatorID";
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
		#endregion
	}
}
