/*
 * Maps one record of the refund table named by TableName onto typed, nullable properties. Both
 * GetFrom overloads read every column by the static Field* name strings and convert each value
 * through BaseBusinessLogic, so a DataRow and the current IDataReader record fill the same 24
 * properties. GetSingle and the DataTable constructor use only the first row, while GetList builds
 * a new entity per row. Properties store straight into private fields, and both readers share the
 * name strings, so one change there affects every load path.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;
using System.Data.Odbc;
using System.Data.OleDb;
namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tCZBackRecord数据实体类:退卡记录表
	/// </summary>
	[Serializable]
	public class tCZBackRecordEntity : BaseEntity
	{
		#region 构造函数
		/// <summary>
		/// 缺省构造函数
		/// </summary>
		public tCZBackRecordEntity()
		{
		}

		/// <summary>
		/// 由DataRow构造
		/// </summary>
		public tCZBackRecordEntity(DataRow dataRow)
		{
			// Fills this instance in place through the DataRow overload; the returned reference is
			// this same object, so it is not needed here.
			GetFrom(dataRow);
		}

		/// <summary>
		/// 由IDataReader构造
		/// </summary>
		public tCZBackRecordEntity(IDataReader dataReader)
		{
			// The reader must already be on a record through an earlier Read call, because the
			// indexer reads only the current record.
			GetFrom(dataReader);
		}

		/// <summary>
		/// 由DataTable构造
		/// </summary>
		public tCZBackRecordEntity(DataTable dataTable)
		{
			// The result of GetSingle is dropped; with a null or empty table the method returns
			// before setting anything, so the new entity keeps every property null.
			GetSingle(dataTable);
		}
		#endregion

		#region 取得单实体
		/// <summary>
		/// 取得单实体
		/// </summary>
		public  tCZBackRecordEntity GetSingle(DataTable dataTable)
		{
			// The null test comes first because the || short-circuits, so Rows is never read on a
			// null table.
			if (dataTable == null || dataTable.Rows.Count == 0)
			{
				// Null tells GetSingle callers there was no data; on the constructor path nothing
				// is filled and no exception is raised.
				return null;
			}
			// The loop breaks after its first pass, so only Rows[0] is read; a table of three rows
			// fills this entity from the first and ignores the other two.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				//从DataRow取得
				GetFrom(dataRow);
				//完成退出
				break;
			}
			// Returns this same, now filled instance, so a caller can use the result of
			// entity.GetSingle(table) directly.
			return this;
		}
		#endregion

		#region 取得实体列表
		/// <summary>
		/// 取得实体列表
		/// </summary>
		public List<tCZBackRecordEntity> GetList(DataTable dataTable)
		{
			// A new list is built on every call and each element is a separate entity, so GetList
			// never changes this instance.
			List<tCZBackRecordEntity> tCZBackRecordEntityList = new List<tCZBackRecordEntity>();
			// An empty table gives an empty list rather than null; two rows give two entities in
			// the table's row order.
			foreach (DataRow dataRow in dataTable.Rows)
			{
				//由DataRow构造
				tCZBackRecordEntity tCZBackRecordEntity = new tCZBackRecordEntity(dataRow);
				//加入队列
				tCZBackRecordEntityList.Add(tCZBackRecordEntity);
			}
			return tCZBackRecordEntityList;
		}
		#endregion

		#region 从dataRow取得
		/// <summary>
		/// 从DataRow取得
		/// </summary>
		public tCZBackRecordEntity GetFrom(DataRow dataRow)
		{
			// 主键
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			// Name
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			// 编号
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			// 票号
			CardNO = BaseBusinessLogic.ConvertToString(dataRow[FieldCardNO]);
			// 售票单号
			Orderno = BaseBusinessLogic.ConvertToString(dataRow[FieldOrderno]);
			// 票类ID
			KInd_No = BaseBusinessLogic.ConvertToInt(dataRow[FieldKInd_No]);
			// 退款金额
			BackMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackMoney]);
			// 充值单号
			OrdernoCZ = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrdernoCZ]);
			// 充值撤销单号
			OrdernoCZCancel = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrdernoCZCancel]);
			// 充值撤销销账单号
			OrdernoCZCancel2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrdernoCZCancel2]);
			// 状态
			State = BaseBusinessLogic.ConvertToInt(dataRow[FieldState]);
			// 审核人
			AuditBy = BaseBusinessLogic.ConvertToString(dataRow[FieldAuditBy]);
			// 审核人ID
			AuditUserID = BaseBusinessLogic.ConvertToInt(dataRow[FieldAuditUserID]);
			// 审核时间
			AuditTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldAuditTime]);
			// 有效
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			// 删除标记
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			// 排序码
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			// 备注
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			// 创建日期
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			// 创建用户主键
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			// 创建用户
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			// 修改日期
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			// 修改用户主键
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			// 修改用户
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// Every name read above must be a column of the row's table, otherwise the DataRow
			// indexer throws partway through, after the earlier properties have already been
			// overwritten. Returning this lets the constructors and GetSingle reuse the filled
			// object.
			return this;
		}
		#endregion

		#region 从dataReader读取
		/// <summary>
		/// 从dataReader读取
		/// </summary>
		public tCZBackRecordEntity GetFrom(IDataReader dataReader)
		{
			// 主键
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			// Name
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			// 编号
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			// 票号
			CardNO = BaseBusinessLogic.ConvertToString(dataReader[FieldCardNO]);
			// 售票单号
			Orderno = BaseBusinessLogic.ConvertToString(dataReader[FieldOrderno]);
			// 票类ID
			KInd_No = BaseBusinessLogic.ConvertToInt(dataReader[FieldKInd_No]);
			// 退款金额
			BackMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackMoney]);
			// 充值单号
			OrdernoCZ = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrdernoCZ]);
			// 充值撤销单号
			OrdernoCZCancel = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrdernoCZCancel]);
			// 充值撤销销账单号
			OrdernoCZCancel2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrdernoCZCancel2]);
			// 状态
			State = BaseBusinessLogic.ConvertToInt(dataReader[FieldState]);
			// 审核人
			AuditBy = BaseBusinessLogic.ConvertToString(dataReader[FieldAuditBy]);
			// 审核人ID
			AuditUserID = BaseBusinessLogic.ConvertToInt(dataReader[FieldAuditUserID]);
			// 审核时间
			AuditTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldAuditTime]);
			// 有效
			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			// 删除标记
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			// 排序码
			SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			// 备注
			Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			// 创建日期
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			// 创建用户主键
			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			// 创建用户
			CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			// 修改日期
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			// 修改用户主键
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			// 修改用户
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			// Mirrors the DataRow overload property by property and in the same order. A column
			// added to one reader must be added here too, with the converter that matches the
			// property type, for example ConvertToDecimal for BackMoney and ConvertToInt for
			// OrdernoCZ, even though Orderno is read as a string.
			return this;
		}
		#endregion

		#region 私有变量
		/// <summary>
		/// Backing storage for the properties below. Every value type is nullable, so an unset
		/// property is null, which is distinct from zero. Because the class is [Serializable],
		/// these instance fields are what serialization carries; the static name strings are not
		/// instance state.
		/// </summary>
		private int? id;
		private string name;
		private string code;
		private string cardNO;
		private string orderno;
		/// <summary>
		/// kindNo backs the property KInd_No; the two are spelled differently, so a search for one
		/// name will not find the other.
		/// </summary>
		private int? kindNo;
		private decimal? backMoney;
		private int? ordernoCZ;
		private int? ordernoCZCancel;
		private int? ordernoCZCancel2;
		private int? state;
		private string auditBy;
		private int? auditUserID;
		/// <summary>
		/// AuditTime, CreateOn and ModifiedOn are DateTime? and are filled through
		/// ConvertToDateTime; null means that no time value has been set on this object.
		/// </summary>
		private DateTime? auditTime;
		private int? enabled;
		private int? deletionStateCode;
		private int? sortCode;
		private string description;
		private DateTime? createOn;
		private string createUserId;
		private string createBy;
		private DateTime? modifiedOn;
		private string modifiedUserId;
		private string modifiedBy;
		#endregion

		// 字段名
		/// <summary>
		/// 数据表名:t_CZBackRecord,Oracle数据库命名为:T_CZBackRecord
		/// </summary>
		[NonSerialized]
		public static string TableName = "t_CZBackRecord";
		/// <summary>
		/// 主键:主键
		/// </summary>
		[NonSerialized]
		public static string FieldId = "Id";
		/// <summary>
		/// Name:Name
		/// </summary>
		[NonSerialized]
		public static string FieldName = "Name";
		/// <summary>
		/// 编号:编号
		/// </summary>
		[NonSerialized]
		public static string FieldCode = "Code";
		/// <summary>
		/// 票号:票号
		/// </summary>
		[NonSerialized]
		public static string FieldCardNO = "CardNO";
		/// <summary>
		/// 售票单号:售票单号
		/// </summary>
		[NonSerialized]
		public static string FieldOrderno = "Orderno";
		/// <summary>
		/// 票类ID:票类ID
		/// </summary>
		[NonSerialized]
		public static string FieldKInd_No = "KInd_No";
		/// <summary>
		/// 退款金额:退款金额
		/// </summary>
		[NonSerialized]
		public static string FieldBackMoney = "BackMoney";
		/// <summary>
		/// 充值单号:充值单号
		/// </summary>
		[NonSerialized]
		public static string FieldOrdernoCZ = "OrdernoCZ";
		/// <summary>
		/// 充值撤销单号:充值撤销单号
		/// </summary>
		[NonSerialized]
		public static string FieldOrdernoCZCancel = "OrdernoCZCancel";
		/// <summary>
		/// 充值撤销销账单号:充值撤销销账单号
		/// </summary>
		[NonSerialized]
		public static string FieldOrdernoCZCancel2 = "OrdernoCZCancel2";
		/// <summary>
		/// 状态:状态
		/// </summary>
		[NonSerialized]
		public static string FieldState = "State";
		/// <summary>
		/// 审核人:审核人,对应Code
		/// </summary>
		[NonSerialized]
		public static string FieldAuditBy = "AuditBy";
		/// <summary>
		/// 审核人ID:审核人主键
		/// </summary>
		[NonSerialized]
		public static string FieldAuditUserID = "AuditUserID";
		/// <summary>
		/// 审核时间:审核时间
		/// </summary>
		[NonSerialized]
		public static string FieldAuditTime = "AuditTime";
		/// <summary>
		/// 有效:有效(0-未启用,1-启用,2-冻结,3-关闭,-8-审核不通过,-9-审核中,9-锁定)
		/// </summary>
		[NonSerialized]
		public static string FieldEnabled = "Enabled";
		/// <summary>
		/// 删除标记:删除标记
		/// </summary>
		[NonSerialized]
		public static string FieldDeletionStateCode = "DeletionStateCode";
		/// <summary>
		/// 排序码:排序码
		/// </summary>
		[NonSerialized]
		public static string FieldSortCode = "SortCode";
		/// <summary>
		/// 备注:备注
		/// </summary>
		[NonSerialized]
		public static string FieldDescription = "Description";
		/// <summary>
		/// 创建日期:创建日期
		/// </summary>
		[NonSerialized]
		public static string FieldCreateOn = "CreateOn";
		/// <summary>
		/// 创建用户主键:创建用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldCreateUserId = "CreateUserId";
		/// <summary>
		/// 创建用户:创建用户,对应Code
		/// </summary>
		[NonSerialized]
		public static string FieldCreateBy = "CreateBy";
		/// <summary>
		/// 修改日期:修改日期
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedOn = "ModifiedOn";
		/// <summary>
		/// 修改用户主键:修改用户主键
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedUserId = "ModifiedUserId";
		/// <summary>
		/// 修改用户:修改用户,对应Code
		/// </summary>
		[NonSerialized]
		public static string FieldModifiedBy = "ModifiedBy";

		#region 属性
		/// <summary>
		/// 主键
		/// </summary>
		[ColumnAttribute("Id", "主键")]
		public int? Id
		{
			get
			{
				return id;
			}
			// Id is an int? read with ConvertToInt, while CreateUserId and ModifiedUserId are
			// strings read with ConvertToString, so the record key and the user keys have
			// different types.
			set
			{
				id = value;
			}
		}

		/// <summary>
		/// Name
		/// </summary>
		[ColumnAttribute("Name", "Name")]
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
		/// 编号
		/// </summary>
		[ColumnAttribute("Code", "编号")]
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
		/// 票号
		/// </summary>
		[ColumnAttribute("CardNO", "票号")]
		public string CardNO
		{
			get
			{
				return cardNO;
			}
			set
			{
				cardNO = value;
			}
		}

		/// <summary>
		/// 售票单号
		/// </summary>
		[ColumnAttribute("Orderno", "售票单号")]
		public string Orderno
		{
			get
			{
				return orderno;
			}
			set
			{
				orderno = value;
			}
		}

		/// <summary>
		/// 票类ID
		/// </summary>
		[ColumnAttribute("KInd_No", "票类ID")]
		public int? KInd_No
		{
			get
			{
				// The getter returns kindNo. The ColumnAttribute on this property names "KInd_No",
				// the same text as FieldKInd_No, which is used when loading.
				return kindNo;
			}
			set
			{
				kindNo = value;
			}
		}

		/// <summary>
		/// 退款金额
		/// </summary>
		[ColumnAttribute("BackMoney", "退款金额")]
		public decimal? BackMoney
		{
			get
			{
				// Held as decimal rather than a binary floating type, so a refund amount such as
				// 0.10 is stored exactly.
				return backMoney;
			}
			set
			{
				backMoney = value;
			}
		}

		/// <summary>
		/// 充值单号
		/// </summary>
		[ColumnAttribute("OrdernoCZ", "充值单号")]
		public int? OrdernoCZ
		{
			get
			{
				return ordernoCZ;
			}
			set
			{
				ordernoCZ = value;
			}
		}

		/// <summary>
		/// 充值撤销单号
		/// </summary>
		[ColumnAttribute("OrdernoCZCancel", "充值撤销单号")]
		public int? OrdernoCZCancel
		{
			get
			{
				return ordernoCZCancel;
			}
			set
			{
				ordernoCZCancel = value;
			}
		}

		/// <summary>
		/// 充值撤销销账单号
		/// </summary>
		[ColumnAttribute("OrdernoCZCancel2", "充值撤销销账单号")]
		public int? OrdernoCZCancel2
		{
			get
			{
				return ordernoCZCancel2;
			}
			set
			{
				ordernoCZCancel2 = value;
			}
		}

		/// <summary>
		/// 状态
		/// </summary>
		[ColumnAttribute("State", "状态")]
		public int? State
		{
			get
			{
				return state;
			}
			set
			{
				state = value;
			}
		}

		/// <summary>
		/// 审核人,对应Code
		/// </summary>
		[ColumnAttribute("AuditBy", "审核人")]
		public string AuditBy
		{
			get
			{
				return auditBy;
			}
			set
			{
				auditBy = value;
			}
		}

		/// <summary>
		/// 审核人主键
		/// </summary>
		[ColumnAttribute("AuditUserID", "审核人ID")]
		public int? AuditUserID
		{
			get
			{
				return auditUserID;
			}
			set
			{
				// AuditUserID is an int? while AuditBy is a string, so the auditor's key and name
				// are converted differently in both GetFrom overloads.
				auditUserID = value;
			}
		}

		/// <summary>
		/// 审核时间
		/// </summary>
		[ColumnAttribute("AuditTime", "审核时间")]
		public DateTime? AuditTime
		{
			get
			{
				return auditTime;
			}
			set
			{
				auditTime = value;
			}
		}

		/// <summary>
		/// 有效(0-未启用,1-启用,2-冻结,3-关闭,-8-审核不通过,-9-审核中,9-锁定)
		/// </summary>
		[ColumnAttribute("Enabled", "有效")]
		public int? Enabled
		{
			get
			{
				return enabled;
			}
			set
			{
				// Stores the raw integer as given; nothing here checks it against the states in
				// the summary, so a value outside that list is kept as well.
				enabled = value;
			}
		}

		/// <summary>
		/// 删除标记
		/// </summary>
		[ColumnAttribute("DeletionStateCode", "删除标记")]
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
		[ColumnAttribute("SortCode", "排序码")]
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
		[ColumnAttribute("Description", "备注")]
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
		[ColumnAttribute("CreateOn", "创建日期")]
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
		[ColumnAttribute("CreateUserId", "创建用户主键")]
		public string CreateUserId
		{
			get
			{
				return createUserId;
			}
			set
			{
				// CreateUserId is kept as a string, unlike AuditUserID, which is int?; a type
				// change here must be matched by the converter call in both GetFrom overloads.
				createUserId = value;
			}
		}

		/// <summary>
		/// 创建用户,对应Code
		/// </summary>
		[ColumnAttribute("CreateBy", "创建用户")]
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
		[ColumnAttribute("ModifiedOn", "修改日期")]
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
		[ColumnAttribute("ModifiedUserId", "修改用户主键")]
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
		/// 修改用户,对应Code
		/// </summary>
		[ColumnAttribute("ModifiedBy", "修改用户")]
		public string ModifiedBy
		{
			get
			{
				return modifiedBy;
			}
			set
			{
				// Like every other setter, this one assigns without validation or change tracking,
				// so setting a property changes only this object's field.
				modifiedBy = value;
			}
		}
		#endregion
	}
}
