/*
 * Maps one row of TicketZLYHRecord data onto a serializable entity with one nullable property per
 * column. Data comes in through the constructors or through GetFrom, GetSingle and GetList. A
 * DataRow or IDataReader is read column by column, keyed by the public static Field strings, and
 * each value passes through a BaseBusinessLogic conversion helper before it is stored through a
 * property setter. GetSingle copies only the first row of a table into the current instance, while
 * GetList builds a new instance for every row. The only per-instance state is the twenty private
 * backing fields, and each GetFrom overload assigns all twenty of them.
 */
using DotNet.Utilities;

using System;
using System.Collections.Generic;
using System.Data;


namespace DotNet.Business.OneCard
{

	/// <summary>
	/// 租赁优惠实体类TicketZLYHRecord。(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class TicketZLYHRecordEntity: BaseEntity
    {
        /// <summary>
        /// Column-name keys: both GetFrom overloads look up each value by one of these strings, so
        /// each one must equal the real column name in the source row or reader. They are public
        /// and not readonly, so assigning one at runtime changes which column every later read
        /// uses.
        /// </summary>
        [NonSerialized]
        public static string TableName="TicketZLYHRecord";
        [NonSerialized]
        public static string FieldId="Id";
        [NonSerialized]
        public static string FieldName="Name";
        [NonSerialized]
        public static string FieldCode="Code";
        [NonSerialized]
        public static string FieldCardNO="CardNO";
        [NonSerialized]
        public static string FieldKind_no="Kind_no";
        [NonSerialized]
        public static string FieldLockersRightBackDetailID="LockersRightBackDetailID";
        [NonSerialized]
        public static string FieldEnabled="Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode="DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode="SortCode";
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
        [NonSerialized]
        public static string FieldModifiedBy="ModifiedBy";
        [NonSerialized]
        public static string FieldYouHuiType="YouHuiType";
        [NonSerialized]
        public static string FieldYouHuiValue="YouHuiValue";
        [NonSerialized]
        public static string FieldWuPinID="WuPinID";
        [NonSerialized]
        public static string FieldGoodType="GoodType";
        /// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            // The getter and setter pass straight through to the private backing field with no
            // validation or conversion. Every property below follows the same pattern, so the only
            // conversion happens in GetFrom before the setter is called.
            get{return id;}
            set{id=value;}
        }
		/// <summary>
        /// Name
        /// </summary>
        [ColumnAttribute("Name", "Name")]
        public string Name
        {
            get{return name;}
            set{name=value;}
        }
		/// <summary>
        /// 编号
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get{return code;}
            set{code=value;}
        }
		/// <summary>
        /// 票号
        /// </summary>
        [ColumnAttribute("CardNO", "票号")]
        public string CardNO
        {
            get{return cardNO;}
            set{cardNO=value;}
        }
		/// <summary>
        /// 票类
        /// </summary>
        [ColumnAttribute("Kind_no", "票类")]
        public int? Kind_no
        {
            // The property name Kind_no differs from its backing field kindNo, but both GetFrom
            // overloads assign through the property, so the two never get out of step.
            get{return kindNo;}
            set{kindNo=value;}
        }
		/// <summary>
        /// 退租单号
        /// </summary>
        [ColumnAttribute("LockersRightBackDetailID", "退租单号")]
        public int? LockersRightBackDetailID
        {
            get{return lockersRightBackDetailID;}
            set{lockersRightBackDetailID=value;}
        }
		/// <summary>
        /// 有效
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            // Enabled is held as an int? rather than a bool, so any integer the conversion helper
            // yields is kept as it is.
            get{return enabled;}
            set{enabled=value;}
        }
		/// <summary>
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get{return deletionStateCode;}
            set{deletionStateCode=value;}
        }
		/// <summary>
        /// 排序码
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get{return sortCode;}
            set{sortCode=value;}
        }
		/// <summary>
        /// 备注
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get{return description;}
            set{description=value;}
        }
		/// <summary>
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get{return createOn;}
            set{createOn=value;}
        }
		/// <summary>
        /// 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get{return createUserId;}
            set{createUserId=value;}
        }
		/// <summary>
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get{return createBy;}
            set{createBy=value;}
        }
		/// <summary>
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get{return modifiedOn;}
            set{modifiedOn=value;}
        }
		/// <summary>
        /// 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get{return modifiedUserId;}
            set{modifiedUserId=value;}
        }
		/// <summary>
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get{return modifiedBy;}
            set{modifiedBy=value;}
        }
		/// <summary>
        /// 优惠方式
        /// </summary>
        [ColumnAttribute("YouHuiType", "优惠方式")]
        public string YouHuiType
        {
            get{return youHuiType;}
            set{youHuiType=value;}
        }
		/// <summary>
        /// 优惠值
        /// </summary>
        [ColumnAttribute("YouHuiValue", "优惠值")]
        public decimal? YouHuiValue
        {
            // This is the only decimal column. Both GetFrom overloads fill it with
            // ConvertToDecimal, while the int? columns use ConvertToInt.
            get{return youHuiValue;}
            set{youHuiValue=value;}
        }
		/// <summary>
        /// 租赁物品ID
        /// </summary>
        [ColumnAttribute("WuPinID", "租赁物品ID")]
        public int? WuPinID
        {
            get{return wuPinID;}
            set{wuPinID=value;}
        }
		/// <summary>
        /// 物品类别Value
        /// </summary>
        [ColumnAttribute("GoodType", "物品类别Value")]
        public int? GoodType
        {
            // GoodType is the last of the twenty mapped properties, and both GetFrom overloads
            // assign it last.
            get{return goodType;}
            set{goodType=value;}
        }

        /// <summary>
        /// 主键
        /// </summary>
        private int? id;
        /// <summary>
        /// Name
        /// </summary>
        private string name;
        /// <summary>
        /// 编号
        /// </summary>
        private string code;
        /// <summary>
        /// 票号
        /// </summary>
        private string cardNO;
        /// <summary>
        /// 票类
        /// </summary>
        private int? kindNo;
        /// <summary>
        /// 退租单号
        /// </summary>
        private int? lockersRightBackDetailID;
        /// <summary>
        /// 有效
        /// </summary>
        private int? enabled;
        /// <summary>
        /// 删除标记
        /// </summary>
        private int? deletionStateCode;
        /// <summary>
        /// 排序码
        /// </summary>
        private int? sortCode;
        /// <summary>
        /// 备注
        /// </summary>
        private string description;
        /// <summary>
        /// 创建日期
        /// </summary>
        private DateTime? createOn;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        private string createUserId;
        /// <summary>
        /// 创建用户
        /// </summary>
        private string createBy;
        /// <summary>
        /// 修改日期
        /// </summary>
        private DateTime? modifiedOn;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        private string modifiedUserId;
        /// <summary>
        /// 修改用户
        /// </summary>
        private string modifiedBy;
        /// <summary>
        /// 优惠方式
        /// </summary>
        private string youHuiType;
        /// <summary>
        /// 优惠值
        /// </summary>
        private decimal? youHuiValue;
        /// <summary>
        /// 租赁物品ID
        /// </summary>
        private int? wuPinID;
        /// <summary>
        /// 物品类别Value
        /// </summary>
        private int? goodType;


		/// <summary>
		/// 构造函数
		/// </summary>
		public TicketZLYHRecordEntity()
		{
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dataRow">DataRow</param>
		public TicketZLYHRecordEntity( DataRow dataRow )
		{
			// Builds the instance from one row by delegating to GetFrom(DataRow). The row must
			// carry every column named by the Field constants.
			this.GetFrom( dataRow );
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dataReader">IDataReader</param>
		public TicketZLYHRecordEntity( IDataReader dataReader )
		{
			// Delegates to GetFrom(IDataReader), so the reader must already be positioned on the
			// row to copy before this constructor runs.
			this.GetFrom(dataReader);
		}

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="dataTable">DataTable</param>
		public TicketZLYHRecordEntity( DataTable dataTable )
		{
			// The return value of GetSingle is discarded here. With a null or empty table the new
			// object therefore still exists, but every property keeps its default of null.
			this.GetSingle(dataTable);
		}

		/// <summary>
		/// 得到单一实体对象
		/// </summary>
		/// <param name="dataTable">dataTable</param>
		/// <returns>TicketZLYHRecordEntity</returns>
        public TicketZLYHRecordEntity GetSingle(DataTable dataTable)
        {
            // A null table or one with no rows returns null without touching any property. Callers
            // that use the return value must handle null, while the instance itself keeps whatever
            // values it held before the call.
            if (dataTable == null || dataTable.Rows.Count==0)
            {
                return null;
            }
            // Only the first row is copied. With a three-row table, row 0 fills this instance and
            // the break skips rows 1 and 2.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }
            // Returns the same instance it filled, not a copy, so the caller's object and the
            // result are one object.
            return this;
        }

        /// <summary>
        /// 得到实体列表
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        /// <returns>List</returns>
        public List<TicketZLYHRecordEntity> GetList(DataTable dataTable)
        {
            // A new list is made on each call and this instance is never modified. The table must
            // not be null, because its Rows collection is read without a check, and an empty table
            // yields an empty list.
            List<TicketZLYHRecordEntity> entityList = new List<TicketZLYHRecordEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor and so through GetFrom(DataRow),
                // giving one independent entity per row in table order. A table of three rows
                // gives a list of three entities.
                entityList.Add(new TicketZLYHRecordEntity(dataRow));
            }
            return entityList;
        }

		/// <summary>
		/// GetFrom
		/// </summary>
		/// <param name="dataRow">DataRow</param>
		public TicketZLYHRecordEntity GetFrom( DataRow dataRow )
		{
            // Every one of the twenty properties is overwritten, so no value from an earlier load
            // survives. DataRow's string indexer throws ArgumentException when the table lacks a
            // named column, so a missing column stops the load part-way, with the properties set
            // before it already changed.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.CardNO = BaseBusinessLogic.ConvertToString(dataRow[FieldCardNO]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            this.LockersRightBackDetailID = BaseBusinessLogic.ConvertToInt(dataRow[FieldLockersRightBackDetailID]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // The two date columns use ConvertToDateTime and feed DateTime? properties. How a
            // database null is turned into a value depends on that helper.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.YouHuiType = BaseBusinessLogic.ConvertToString(dataRow[FieldYouHuiType]);
            this.YouHuiValue = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYouHuiValue]);
            this.WuPinID = BaseBusinessLogic.ConvertToInt(dataRow[FieldWuPinID]);
            this.GoodType = BaseBusinessLogic.ConvertToInt(dataRow[FieldGoodType]);
            // Returning this lets a caller chain the load onto construction, as in new
            // TicketZLYHRecordEntity().GetFrom(row).
            return this;
		}


		/// <summary>
		/// GetFrom
		/// </summary>
		/// <param name="dataReader">IDataReader</param>
		public TicketZLYHRecordEntity GetFrom( IDataReader dataReader)
		{
            // The reader indexer reads the current record only, so Read must have returned true
            // before this call. Like the DataRow overload, this reads the same twenty columns by
            // name in the same order and with the same helpers.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.CardNO = BaseBusinessLogic.ConvertToString(dataReader[FieldCardNO]);
            this.Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            this.LockersRightBackDetailID = BaseBusinessLogic.ConvertToInt(dataReader[FieldLockersRightBackDetailID]);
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
            this.YouHuiType = BaseBusinessLogic.ConvertToString(dataReader[FieldYouHuiType]);
            this.YouHuiValue = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYouHuiValue]);
            this.WuPinID = BaseBusinessLogic.ConvertToInt(dataReader[FieldWuPinID]);
            this.GoodType = BaseBusinessLogic.ConvertToInt(dataReader[FieldGoodType]);
            // Returns the filled instance itself, matching the DataRow overload, so both loaders
            // can be used the same way by callers.
            return this;
		}



	}
}
