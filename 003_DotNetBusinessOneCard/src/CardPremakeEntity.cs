/*
 * Copies one record of the CardPremake table into a serializable entity, and turns a table into a
 * list of such entities. Each constructor hands its input to GetFrom, directly or through
 * GetSingle. GetFrom looks up fifteen columns by the names in the static Field strings, converts
 * each through BaseBusinessLogic and assigns the nullable property of the same name. Those static
 * strings are shared by every instance, so editing one moves all reads to a different column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>		
	/// OneCard_CardPremake
	/// </summary>
	[Serializable]
	public class CardPremakeEntity: BaseEntity
	{
#region 构造体
		/// <summary>
		/// OneCard_CardPremake
		/// </summary>
		public CardPremakeEntity()
	{
	}
		/// <summary>
		/// OneCard_CardPremake DataRow构造体
		/// </summary>
		public CardPremakeEntity(DataRow dataRow)
	{
		// Fills this instance from the row. A column named by a Field string that is absent from
		// the row's table makes the DataRow indexer throw.
		GetFrom(dataRow);
	}
		/// <summary>
		/// OneCard_CardPremake IDataReader构造体
		/// </summary>
		public CardPremakeEntity(IDataReader dataReader)
	{
		// Uses whatever record the reader is on, so Read must already have returned true. The
		// reader's position is left as it was.
		GetFrom(dataReader);
	}
		/// <summary>
		/// OneCard_CardPremake DataTable构造体
		/// </summary>
		public CardPremakeEntity(DataTable dataTable)
	{
		// GetSingle's return value is ignored here, so a null or empty table leaves an entity
		// whose properties are all null.
		GetSingle(dataTable);
	}
    /// <summary>
    /// OneCard_CardPremake DataTable获取单条CardPremake的构造体
    /// </summary>
	public CardPremakeEntity GetSingle(DataTable dataTable)
	{
		// Gives null to a direct caller when there is nothing to read, and leaves the instance's
		// current values in place.
		if (dataTable == null || dataTable.Rows.Count == 0)
		{
			return null;
		}

		// Copies the first row and stops. For a table of five rows, only row zero ends up in this
		// entity.
		foreach(DataRow dr in dataTable.Rows)
		{
			GetFrom(dr);
			break;
		}
		return this;
	}
    /// <summary>
    /// OneCard_CardPremake DataTable获取List列表构造体
    /// </summary>
	public List<CardPremakeEntity> GetList(DataTable dataTable)
	{
		// Each row gets its own new entity, independent of this instance. Zero rows yield an empty
		// list, and n rows yield n entities in row order.
		List<CardPremakeEntity> list = new List<CardPremakeEntity>();
		// A null table fails here, since Rows is read with no null check.
		foreach(DataRow dr in dataTable.Rows)
		{
			list.Add(new CardPremakeEntity(dr));
		}
		return list;
	}
    /// <summary>
    /// OneCard_CardPremake DataRow赋值
    /// </summary>
	public CardPremakeEntity GetFrom(DataRow dataRow)
	{
		// One lookup and conversion per column, each independent of the others. An exception
		// partway leaves the earlier properties already overwritten.
		Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
		Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
		Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
		Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
		Ticketkindid = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicketkindid]);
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
		// Returns this so the call can be chained or used inline after construction.
		return this;
	}
    /// <summary>
    /// OneCard_CardPremake DataReader赋值
    /// </summary>
	public CardPremakeEntity GetFrom(IDataReader dataReader)
	{
		// Mirrors the DataRow overload column for column. Any change to the mapping has to be
		// repeated in both.
		Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
		Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
		Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
		Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
		Ticketkindid = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicketkindid]);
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
#endregion

#region 字段及属性
	/// <summary>
	/// Writable public statics: reassigning one, say FieldCardno, affects every later GetFrom call
	/// in the process.
	/// </summary>
	[NonSerialized]
	public static string TableName = "CardPremake";		// Table Name

	[NonSerialized]
	public static string FieldId = "Id";		// 主键
	[NonSerialized]
	public static string FieldCode = "Code";		// 编号
	[NonSerialized]
	public static string FieldName = "Name";		// 名称
	[NonSerialized]
	public static string FieldCardno = "Cardno";		// 卡号
	[NonSerialized]
	public static string FieldTicketkindid = "Ticketkindid";		// 预制卡类
	[NonSerialized]
	public static string FieldEnabled = "Enabled";		// 有效
	[NonSerialized]
	public static string FieldDeletionStateCode = "DeletionStateCode";		// 删除标记
	[NonSerialized]
	public static string FieldSortCode = "SortCode";		// 排序码
	[NonSerialized]
	public static string FieldDescription = "Description";		// 备注
	[NonSerialized]
	public static string FieldCreateOn = "CreateOn";		// 创建日期
	[NonSerialized]
	public static string FieldCreateUserId = "CreateUserId";		// 创建用户主键
	[NonSerialized]
	public static string FieldCreateBy = "CreateBy";		// 创建用户
	[NonSerialized]
	public static string FieldModifiedOn = "ModifiedOn";		// 修改日期
	[NonSerialized]
	public static string FieldModifiedUserId = "ModifiedUserId";		// 修改用户主键
	[NonSerialized]
	public static string FieldModifiedBy = "ModifiedBy";		// 修改用户

	/// <summary>		
	/// 主键		
	/// </summary>
	[Column("Id", "主键")]
	public int? Id
	{
		get
		{
			return id;
		}
		set
		{
			id = value;
		}
	}

	/// <summary>		
	/// 编号		
	/// </summary>
	[Column("Code", "编号")]
	public string Code
	{
		get
		{
			return code;
		}
		set
		{
			code = value;
		}
	}

	/// <summary>		
	/// 名称		
	/// </summary>
	[Column("Name", "名称")]
	public string Name
	{
		get
		{
			return name;
		}
		set
		{
			name = value;
		}
	}

	/// <summary>		
	/// 卡号		
	/// </summary>
	[Column("Cardno", "卡号")]
	public string Cardno
	{
		get
		{
			// Kept as a string, so the card number is stored exactly as converted from the column,
			// with no parsing or length check.
			return cardno;
		}
		set
		{
			cardno = value;
		}
	}

	/// <summary>		
	/// 预制卡类		
	/// </summary>
	[Column("Ticketkindid", "预制卡类")]
	public int? Ticketkindid
	{
		get
		{
			// An integer reference read from the Ticketkindid column. Nothing here checks that it
			// points to an existing record.
			return ticketkindid;
		}
		set
		{
			ticketkindid = value;
		}
	}

	/// <summary>		
	/// 有效		
	/// </summary>
	[Column("Enabled", "有效")]
	public int? Enabled
	{
		get
		{
			return enabled;
		}
		set
		{
			enabled = value;
		}
	}

	/// <summary>		
	/// 删除标记		
	/// </summary>
	[Column("DeletionStateCode", "删除标记")]
	public int? DeletionStateCode
	{
		get
		{
			return deletionStateCode;
		}
		set
		{
			deletionStateCode = value;
		}
	}

	/// <summary>		
	/// 排序码		
	/// </summary>
	[Column("SortCode", "排序码")]
	public int? SortCode
	{
		get
		{
			return sortCode;
		}
		set
		{
			sortCode = value;
		}
	}

	/// <summary>		
	/// 备注		
	/// </summary>
	[Column("Description", "备注")]
	public string Description
	{
		get
		{
			return description;
		}
		set
		{
			description = value;
		}
	}

	/// <summary>		
	/// 创建日期		
	/// </summary>
	[Column("CreateOn", "创建日期")]
	public DateTime? CreateOn
	{
		get
		{
			return createOn;
		}
		set
		{
			createOn = value;
		}
	}

	/// <summary>		
	/// 创建用户主键		
	/// </summary>
	[Column("CreateUserId", "创建用户主键")]
	public string CreateUserId
	{
		get
		{
			return createUserId;
		}
		set
		{
			createUserId = value;
		}
	}

	/// <summary>		
	/// 创建用户		
	/// </summary>
	[Column("CreateBy", "创建用户")]
	public string CreateBy
	{
		get
		{
			return createBy;
		}
		set
		{
			createBy = value;
		}
	}

	/// <summary>		
	/// 修改日期		
	/// </summary>
	[Column("ModifiedOn", "修改日期")]
	public DateTime? ModifiedOn
	{
		get
		{
			return modifiedOn;
		}
		set
		{
			modifiedOn = value;
		}
	}

	/// <summary>		
	/// 修改用户主键		
	/// </summary>
	[Column("ModifiedUserId", "修改用户主键")]
	public string ModifiedUserId
	{
		get
		{
			return modifiedUserId;
		}
		set
		{
			modifiedUserId = value;
		}
	}

	/// <summary>		
	/// 修改用户		
	/// </summary>
	[Column("ModifiedBy", "修改用户")]
	public string ModifiedBy
	{
		get
		{
			return modifiedBy;
		}
		set
		{
			modifiedBy = value;
		}
	}
#endregion

	#region 私有字段
	/// <summary>
	/// Every backing field is nullable or a reference, so each starts as null and stays null until
	/// GetFrom or a setter assigns it.
	/// </summary>
	int? id;
	string code;
	string name;
	string cardno;
	int? ticketkindid;
	int? enabled;
	int? deletionStateCode;
	int? sortCode;
	string description;
	DateTime? createOn;
	string createUserId;
	string createBy;
	DateTime? modifiedOn;
	string modifiedUserId;
	string modifiedBy;
	#endregion
}
}
