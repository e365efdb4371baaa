/*
 * Copies one record of the CardPosItemOnAccount table into a serializable entity, and turns a
 * whole table into a list of such entities. Every constructor ends up in GetFrom. GetFrom reads
 * each column by the name held in a static Field string, converts it through BaseBusinessLogic and
 * stores it in the matching nullable property. GetSingle and GetList handle DataTables on top of
 * that. The static Field strings are the only state shared across instances: every GetFrom call
 * looks its columns up through them, so changing one changes the column read everywhere.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>		
	/// OneCard_CardPosItemOnAccount
	/// </summary>
	[Serializable]
	public class CardPosItemOnAccountEntity: BaseEntity
	{
#region 构造体
		/// <summary>
		/// OneCard_CardPosItemOnAccount
		/// </summary>
		public CardPosItemOnAccountEntity()
	{
	}
		/// <summary>
		/// OneCard_CardPosItemOnAccount DataRow构造体
		/// </summary>
		public CardPosItemOnAccountEntity(DataRow dataRow)
	{
		// Fills this instance from the row. A column named by a Field string that is missing from
		// the row's table makes the DataRow indexer throw, so the row must carry all seventeen
		// columns.
		GetFrom(dataRow);
	}
		/// <summary>
		/// OneCard_CardPosItemOnAccount IDataReader构造体
		/// </summary>
		public CardPosItemOnAccountEntity(IDataReader dataReader)
	{
		// Reads the reader's current record, so the caller must already have moved onto a record
		// with Read. Nothing here advances or closes the reader.
		GetFrom(dataReader);
	}
		/// <summary>
		/// OneCard_CardPosItemOnAccount DataTable构造体
		/// </summary>
		public CardPosItemOnAccountEntity(DataTable dataTable)
	{
		// The value GetSingle returns is dropped here. A null or empty table therefore leaves
		// every property null and gives no other sign of failure.
		GetSingle(dataTable);
	}
    /// <summary>
    /// OneCard_CardPosItemOnAccount DataTable获取单条CardPosItemOnAccount的构造体
    /// </summary>
	public CardPosItemOnAccountEntity GetSingle(DataTable dataTable)
	{
		// Returning null rather than this lets a direct caller tell an empty result from a filled
		// entity. The instance itself is not touched on this path.
		if (dataTable == null || dataTable.Rows.Count == 0)
		{
			return null;
		}

		// Only the first row is copied. With a three-row table, the break after the first GetFrom
		// leaves rows two and three unread.
		foreach(DataRow dr in dataTable.Rows)
		{
			GetFrom(dr);
			break;
		}
		return this;
	}
    /// <summary>
    /// OneCard_CardPosItemOnAccount DataTable获取List列表构造体
    /// </summary>
	public List<CardPosItemOnAccountEntity> GetList(DataTable dataTable)
	{
		// Builds a new entity for each row through the DataRow constructor, so this instance's own
		// values are neither read nor changed. Three rows give three entities in table order, and
		// zero rows give an empty list.
		List<CardPosItemOnAccountEntity> list = new List<CardPosItemOnAccountEntity>();
		// The table must not be null, because Rows is read without a check.
		foreach(DataRow dr in dataTable.Rows)
		{
			list.Add(new CardPosItemOnAccountEntity(dr));
		}
		return list;
	}
    /// <summary>
    /// OneCard_CardPosItemOnAccount DataRow赋值
    /// </summary>
	public CardPosItemOnAccountEntity GetFrom(DataRow dataRow)
	{
		// Each line reads one column by the name in its Field string and converts it to the
		// property's type. The lines do not depend on one another, but if a conversion throws
		// partway, the properties already assigned keep their new values.
		Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
		Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
		Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
		AccountID = BaseBusinessLogic.ConvertToInt(dataRow[FieldAccountID]);
		CardPosItemID = BaseBusinessLogic.ConvertToInt(dataRow[FieldCardPosItemID]);
		ConsumePrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldConsumePrice]);
		BLOnConsume = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBLOnConsume]);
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
		// Returning this allows chaining, as in new CardPosItemOnAccountEntity().GetFrom(row).
		return this;
	}
    /// <summary>
    /// OneCard_CardPosItemOnAccount DataReader赋值
    /// </summary>
	public CardPosItemOnAccountEntity GetFrom(IDataReader dataReader)
	{
		// Same column-to-property mapping as the DataRow overload. Adding or renaming a column
		// means editing both overloads to keep them in step.
		Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
		Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
		Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
		AccountID = BaseBusinessLogic.ConvertToInt(dataReader[FieldAccountID]);
		CardPosItemID = BaseBusinessLogic.ConvertToInt(dataReader[FieldCardPosItemID]);
		ConsumePrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldConsumePrice]);
		BLOnConsume = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBLOnConsume]);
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
	/// These are public and writable. Assigning another string to one of them redirects every later
	/// GetFrom call in the process to that column name.
	/// </summary>
	[NonSerialized]
	public static string TableName = "CardPosItemOnAccount";		// Table Name

	[NonSerialized]
	public static string FieldId = "Id";		// 主键
	[NonSerialized]
	public static string FieldCode = "Code";		// 编号
	[NonSerialized]
	public static string FieldName = "Name";		// 名称
	[NonSerialized]
	public static string FieldAccountID = "AccountID";		// 账户ID
	[NonSerialized]
	public static string FieldCardPosItemID = "CardPosItemID";		// 项目ID
	[NonSerialized]
	public static string FieldConsumePrice = "ConsumePrice";		// 消费价格
	[NonSerialized]
	public static string FieldBLOnConsume = "BLOnConsume";		// 消费提成比例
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
		// A plain pass-through with no validation, so a zero or negative key is stored as given.
		// The Column attribute above names the same column as FieldId.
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
	/// 账户ID		
	/// </summary>
	[Column("AccountID", "账户ID")]
	public int? AccountID
	{
		get
		{
			return accountId;
		}
		set
		{
			accountId = value;
		}
	}

	/// <summary>		
	/// 项目ID		
	/// </summary>
	[Column("CardPosItemID", "项目ID")]
	public int? CardPosItemID
	{
		get
		{
			return cardPosItemId;
		}
		set
		{
			cardPosItemId = value;
		}
	}

	/// <summary>		
	/// 消费价格		
	/// </summary>
	[Column("ConsumePrice", "消费价格")]
	public decimal? ConsumePrice
	{
		get
		{
			// No range check is made, so any decimal, negative included, is stored as given.
			// BLOnConsume below behaves the same way.
			return consumePrice;
		}
		set
		{
			consumePrice = value;
		}
	}

	/// <summary>		
	/// 消费提成比例		
	/// </summary>
	[Column("BLOnConsume", "消费提成比例")]
	public decimal? BLOnConsume
	{
		get
		{
			return blOnConsume;
		}
		set
		{
			blOnConsume = value;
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
	/// These backing fields start as null. A default-constructed entity, or one built from an empty
	/// table, reports null for every property until GetFrom runs.
	/// </summary>
	int? id;
	string code;
	string name;
	int? accountId;
	int? cardPosItemId;
	decimal? consumePrice;
	decimal? blOnConsume;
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
