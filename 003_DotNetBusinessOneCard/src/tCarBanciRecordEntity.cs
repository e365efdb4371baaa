/*
 * Holds one record of the table named by TableName as nullable typed properties and fills it from
 * ADO.NET sources. The DataRow and IDataReader constructors call the matching GetFrom overload,
 * and the DataTable constructor calls GetSingle, which reads only the first row. GetList turns
 * every row of a table into its own entity. Both GetFrom overloads look up columns through the
 * public static Field* names and convert each raw value with the BaseBusinessLogic helpers, so
 * those names must match the source's column names.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// 实体类tCarBanciRecord。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class tCarBanciRecordEntity : BaseEntity
	{
		#region 属性定义
		/// <summary>
		/// Backing field for Id. It is nullable like every other value-type field here, so an
		/// entity made with the parameterless constructor reports null until a value is set or read
		/// from data.
		/// </summary>
		private int? id;
		/// <summary>
		/// 主键 
		/// </summary>
		[ColumnAttribute("Id", "主键")]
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
		/// 名称 
		/// </summary>
		[ColumnAttribute("Name", "名称")]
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
		[ColumnAttribute("Code", "编号")]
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
		/// An integer reference id. This class keeps only the number and loads nothing that it
		/// points to; the same holds for PeopleID below.
		/// </summary>
		private int? equipId;
		/// <summary>
		/// 车辆ID 
		/// </summary>
		[ColumnAttribute("EquipID", "车辆ID")]
		public int? EquipID
		{
			get
			{
				return this.equipId;
			}
			set
			{
				this.equipId = value;
			}
		}

		private int? seatNumber;
		/// <summary>
		/// 实坐人数 
		/// </summary>
		[ColumnAttribute("SeatNumber", "实坐人数")]
		public int? SeatNumber
		{
			get
			{
				return this.seatNumber;
			}
			set
			{
				this.seatNumber = value;
			}
		}

		private int? peopleId;
		/// <summary>
		/// 司机ID 
		/// </summary>
		[ColumnAttribute("PeopleID", "司机ID")]
		public int? PeopleID
		{
			get
			{
				return this.peopleId;
			}
			set
			{
				this.peopleId = value;
			}
		}

		private DateTime? activeTime;
		/// <summary>
		/// 发车时间 
		/// </summary>
		[ColumnAttribute("ActiveTime", "发车时间")]
		public DateTime? ActiveTime
		{
			get
			{
				return this.activeTime;
			}
			set
			{
				this.activeTime = value;
			}
		}

		/// <summary>
		/// Enabled and DeletionStateCode are plain nullable ints, not booleans. This class applies
		/// no rule to their values, and neither GetSingle nor GetList skips rows because of them.
		/// </summary>
		private int? enabled;
		/// <summary>
		/// 有效 
		/// </summary>
		[ColumnAttribute("Enabled", "有效")]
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
		/// 删除 
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除")]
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
		[ColumnAttribute("SortCode", "排序码")]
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
		[ColumnAttribute("Description", "备注")]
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

		private DateTime? createOn;
		/// <summary>
		/// 创建日期 
		/// </summary>
		[ColumnAttribute("CreateOn", "创建日期")]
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

		/// <summary>
		/// User keys are kept as strings and read through ConvertToString, unlike this entity's own
		/// int? key.
		/// </summary>
		private string createUserId;
		/// <summary>
		/// 创建用户主键 
		/// </summary>
		[ColumnAttribute("CreateUserId", "创建用户主键")]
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
		[ColumnAttribute("CreateBy", "创建用户")]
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
		[ColumnAttribute("ModifiedOn", "修改日期")]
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
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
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
		[ColumnAttribute("ModifiedBy", "修改用户")]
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

		#endregion

		#region 构造函数
		/// <summary>
		/// Leaves every property null. Use it to build a record by hand, or before calling GetFrom
		/// or GetSingle on the instance.
		/// </summary>
		public tCarBanciRecordEntity()
		{ }

		/// <summary>
		/// Fills all seventeen properties from the row through GetFrom, so the row must contain
		/// every column named by the Field* statics.
		/// </summary>
		public tCarBanciRecordEntity(DataRow dataRow)
		{
			this.GetFrom(dataRow);
		}

		/// <summary>
		/// Reads the reader's current row only. The caller must have called Read() first, and this
		/// constructor does not advance the reader.
		/// </summary>
		public tCarBanciRecordEntity(IDataReader dataReader)
		{
			this.GetFrom(dataReader);
		}

		/// <summary>
		/// The value returned by GetSingle is discarded here, so a null or empty table does not
		/// yield null. The new entity is simply left with every property null, and callers must
		/// check a property such as Id to tell the cases apart.
		/// </summary>
		public tCarBanciRecordEntity(DataTable dataTable)
		{
			this.GetSingle(dataTable);
		}
		#endregion

		#region 转换方法
		/// <summary>
		/// Copies the first row of the table into this instance and returns this. It returns null
		/// when the table is null or has no rows, and in that case this instance is left unchanged.
		/// Example: a table with three rows fills the entity from row 0 and ignores rows 1 and 2.
		/// </summary>
		public tCarBanciRecordEntity GetSingle(DataTable dataTable)
		{
			if((dataTable == null) || (dataTable.Rows.Count == 0))
			{
				return null;
			}
			else
			{
				foreach (DataRow r in dataTable.Rows)
				{
					this.GetFrom(r);
					// The break after the first GetFrom makes the loop read at most one row;
					// enumerating Rows is only a way to reach row 0.
					break;
				}
				return this;
			}
		}
		
		/// <summary>
		/// Builds a new entity per row through the DataRow constructor, in table order, and leaves
		/// this instance untouched. An empty table gives an empty list. The table is not
		/// null-checked as it is in GetSingle, so a null table throws NullReferenceException at
		/// dataTable.Rows.
		/// </summary>
		public System.Collections.Generic.List<tCarBanciRecordEntity> GetList(DataTable dataTable)
		{
			System.Collections.Generic.List<tCarBanciRecordEntity> entities = new System.Collections.Generic.List<tCarBanciRecordEntity>();
			foreach (DataRow r in dataTable.Rows)
			{
				entities.Add(new tCarBanciRecordEntity(r));
			}
			return entities;
		}

		/// <summary>
		/// Overwrites every property from the named columns and returns this so calls can be
		/// chained. DataRow's string indexer throws ArgumentException when a column is absent, so a
		/// result set without, for example, ModifiedBy fails here instead of leaving that property
		/// null. How DBNull values come out depends on the BaseBusinessLogic Convert helpers.
		/// </summary>
		public tCarBanciRecordEntity GetFrom(DataRow dataRow)
		{
			this.Id = BaseBusinessLogic.ConvertToInt(dataRow[tCarBanciRecordEntity.FieldId]);
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[tCarBanciRecordEntity.FieldName]);
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[tCarBanciRecordEntity.FieldCode]);
			this.EquipID = BaseBusinessLogic.ConvertToInt(dataRow[tCarBanciRecordEntity.FieldEquipID]);
			this.SeatNumber = BaseBusinessLogic.ConvertToInt(dataRow[tCarBanciRecordEntity.FieldSeatNumber]);
			this.PeopleID = BaseBusinessLogic.ConvertToInt(dataRow[tCarBanciRecordEntity.FieldPeopleID]);
			this.ActiveTime = BaseBusinessLogic.ConvertToDateTime(dataRow[tCarBanciRecordEntity.FieldActiveTime]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tCarBanciRecordEntity.FieldEnabled]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tCarBanciRecordEntity.FieldDeletionStateCode]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tCarBanciRecordEntity.FieldSortCode]);
			this.Description = BaseBusinessLogic.ConvertToString(dataRow[tCarBanciRecordEntity.FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tCarBanciRecordEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tCarBanciRecordEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tCarBanciRecordEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tCarBanciRecordEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tCarBanciRecordEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tCarBanciRecordEntity.FieldModifiedBy]);
			return this;
		}

		/// <summary>
		/// Applies the same mapping as the DataRow overload, column for column, so a column added
		/// to one overload must be added to the other. It reads whatever row the reader is
		/// currently on and does not call Read(). Looking up a missing column name fails in the
		/// reader's own indexer.
		/// </summary>
		public tCarBanciRecordEntity GetFrom(IDataReader dataReader)
		{
			this.Id = BaseBusinessLogic.ConvertToInt(dataReader[tCarBanciRecordEntity.FieldId]);
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[tCarBanciRecordEntity.FieldName]);
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[tCarBanciRecordEntity.FieldCode]);
			this.EquipID = BaseBusinessLogic.ConvertToInt(dataReader[tCarBanciRecordEntity.FieldEquipID]);
			this.SeatNumber = BaseBusinessLogic.ConvertToInt(dataReader[tCarBanciRecordEntity.FieldSeatNumber]);
			this.PeopleID = BaseBusinessLogic.ConvertToInt(dataReader[tCarBanciRecordEntity.FieldPeopleID]);
			this.ActiveTime = BaseBusinessLogic.ConvertToDateTime(dataReader[tCarBanciRecordEntity.FieldActiveTime]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tCarBanciRecordEntity.FieldEnabled]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tCarBanciRecordEntity.FieldDeletionStateCode]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tCarBanciRecordEntity.FieldSortCode]);
			this.Description = BaseBusinessLogic.ConvertToString(dataReader[tCarBanciRecordEntity.FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tCarBanciRecordEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tCarBanciRecordEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tCarBanciRecordEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tCarBanciRecordEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tCarBanciRecordEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tCarBanciRecordEntity.FieldModifiedBy]);
			return this;
		}
		#endregion

		#region 静态字段
		/// <summary>
		/// 数据表名
		/// </summary>
		[NonSerialized]
		public static string TableName = "tCarBanciRecord";

		/// <summary>
		/// 主键是否自动增长
		/// </summary>
		[NonSerialized]
		public static bool keyIsIdentity = true;

		/// <summary>
		/// 主键 字段
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";

		/// <summary>
		/// 名称 字段
		/// </summary>
		[NonSerialized]
		public static string FieldName = "Name";

		/// <summary>
		/// 编号 字段
		/// </summary>
		[NonSerialized]
		public static string FieldCode = "Code";

		/// <summary>
		/// 车辆ID 字段
		/// </summary>
		[NonSerialized]
		public static string FieldEquipID = "EquipID";

		/// <summary>
		/// 实坐人数 字段
		/// </summary>
		[NonSerialized]
		public static string FieldSeatNumber = "SeatNumber";

		/// <summary>
		/// 司机ID 字段
		/// </summary>
		[NonSerialized]
		public static string FieldPeopleID = "PeopleID";

		/// <summary>
		/// 发车时间 字段
		/// </summary>
		[NonSerialized]
		public static string FieldActiveTime = "ActiveTime";

		/// <summary>
		/// 有效 字段
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled = "Enabled";

		/// <summary>
		/// 删除 字段
		/// </summary>
		[NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";

		/// <summary>
		/// 排序码 字段
		/// </summary>
		[NonSerialized]
		public static string FieldSortCode = "SortCode";

		/// <summary>
		/// 备注 字段
		/// </summary>
		[NonSerialized]
		public static string FieldDescription = "Description";

		/// <summary>
		/// 创建日期 字段
		/// </summary>
		[NonSerialized]
		public static string FieldCreateOn = "CreateOn";

		/// <summary>
		/// 创建用户主键 字段
		/// </summary>
		[NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";

		/// <summary>
		/// 创建用户 字段
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy = "CreateBy";

		/// <summary>
		/// 修改日期 字段
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";

		/// <summary>
		/// 修改用户主键 字段
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";

		/// <summary>
		/// 修改用户 字段
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";

		#endregion
	}
}
