/*
 * Maps one row of the tRoomUsePlan table onto an object with one nullable property per column, and
 * builds such objects from ADO.NET sources. A DataRow, or an IDataReader's current record, goes
 * through GetFrom. GetFrom reads every column by the names held in the static Field* strings and
 * converts each value with the BaseBusinessLogic helper that matches the property's type.
 * GetSingle loads the first row of a DataTable into the current instance, and GetList creates a
 * fresh instance per row. The constructors forward to these methods, so an object built from a
 * source is filled as soon as it is made.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using DotNet.Utilities;

    /// <summary>
    /// Marked serializable so instances can be copied by the runtime serializer; the instance
    /// fields travel with the object, while static members such as the column-name strings never
    /// do.
    /// </summary>
    [Serializable]
    public class tRoomUsePlanEntity : BaseEntity
    {
        /// <summary>
        /// Table name for this entity. It is a writable public static, so assigning it changes the
        /// value for every user of the class in the process.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tRoomUsePlan";
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// Column-name strings used as the lookup keys in both GetFrom overloads. Each must name a
        /// column present in the source row or reader, so renaming a database column means changing
        /// its string here. Like TableName, they are writable statics, not constants.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        [NonSerialized]
        public static string FieldCode = "Code";

        [NonSerialized]
        public static string FieldName = "Name";

        [NonSerialized]
        public static string FieldTRoomUseInMain = "TRoomUseInMain";

        [NonSerialized]
        public static string FieldRoomID = "RoomID";

        [NonSerialized]
        public static string FieldRoomText = "RoomText";

        [NonSerialized]
        public static string FieldRoomArea = "RoomArea";

        [NonSerialized]
        public static string FieldMerchantID = "MerchantID";

        [NonSerialized]
        public static string FieldRoomTypeID = "RoomTypeID";

        [NonSerialized]
        public static string FieldBeginLenDate = "BeginLenDate";

        /// <summary>
        /// BeginLenDate2 has its own column and is read into a separate property; nothing here
        /// derives it from BeginLenDate.
        /// </summary>
        [NonSerialized]
        public static string FieldBeginLenDate2 = "BeginLenDate2";

        [NonSerialized]
        public static string FieldEndLenDate = "EndLenDate";

        [NonSerialized]
        public static string FieldBeginDate = "BeginDate";

        [NonSerialized]
        public static string FieldEndDate = "EndDate";

        [NonSerialized]
        public static string FieldInDateTime = "InDateTime";

        [NonSerialized]
        public static string FieldBackDateTime = "BackDateTime";

        [NonSerialized]
        public static string FieldState = "State";

        /// <summary>
        /// The string keeps the spelling "CardSate", and that is the name GetFrom looks up, so the
        /// source column must carry the same name.
        /// </summary>
        [NonSerialized]
        public static string FieldCardSate = "CardSate";

        [NonSerialized]
        public static string FieldKindno = "Kindno";

        [NonSerialized]
        public static string FieldPrice = "Price";

        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        [NonSerialized]
        public static string FieldDescription = "Description";

        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        [NonSerialized]
        public static string FieldDes = "Des";

        /// <summary>
        /// Backing fields for the properties below. All start as null, so an instance built with
        /// the parameterless constructor reads back null rather than 0 or an empty string. The same
        /// holds for an instance whose load failed before reaching a field.
        /// </summary>
        private string id = null;

        private string code = null;

        private string name = null;

        private string tRoomUseInMain = null;

        private string roomID = null;

        private string roomText = null;

        private string roomArea = null;

        private string merchantID = null;

        private string roomTypeID = null;

        /// <summary>
        /// The three *LenDate fields, like inDateTime and backDateTime further down, are kept as
        /// strings. No date parsing or validation happens in this class; whatever text
        /// ConvertToString yields is stored.
        /// </summary>
        private string beginLenDate = null;

        private string beginLenDate2 = null;

        private string endLenDate = null;

        /// <summary>
        /// Unlike the string-typed date fields above, these are Nullable&lt;DateTime&gt; and are
        /// filled through ConvertToDateTime.
        /// </summary>
        private Nullable<DateTime> beginDate = null;

        private Nullable<DateTime> endDate = null;

        private string inDateTime = null;

        private string backDateTime = null;

        /// <summary>
        /// state, cardSate, enabled, deletionStateCode and sortCode are nullable ints, so the type
        /// can hold null as a value distinct from a stored 0.
        /// </summary>
        private Nullable<int> state = null;

        private Nullable<int> cardSate = null;

        private string kindno = null;

        /// <summary>
        /// A nullable decimal filled through ConvertToDecimal. Decimal keeps base-10 fractions
        /// exact, so an amount such as 0.10 is held without binary rounding.
        /// </summary>
        private Nullable<decimal> price = null;

        private Nullable<int> enabled = null;

        private Nullable<int> deletionStateCode = null;

        private Nullable<int> sortCode = null;

        private string description = null;

        private string createBy = null;

        private Nullable<DateTime> createOn = null;

        private string createUserId = null;

        private Nullable<DateTime> modifiedOn = null;

        private string modifiedUserId = null;

        private string modifiedBy = null;

        private string des = null;

        /// <summary>
        /// Each property pairs a column name with a caption through ColumnAttribute and is a plain
        /// get and set. Assigning a value performs no validation and no change tracking.
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public string Id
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

        [ColumnAttribute("Code", "Code")]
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

        [ColumnAttribute("Name", "name")]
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

        [ColumnAttribute("TRoomUseInMain", "预订单号")]
        public string TRoomUseInMain
        {
            get
            {
                return this.tRoomUseInMain;
            }
            set
            {
                this.tRoomUseInMain = value;
            }
        }

        [ColumnAttribute("RoomID", "房间ID")]
        public string RoomID
        {
            get
            {
                return this.roomID;
            }
            set
            {
                this.roomID = value;
            }
        }

        [ColumnAttribute("RoomText", "房间编号")]
        public string RoomText
        {
            get
            {
                return this.roomText;
            }
            set
            {
                this.roomText = value;
            }
        }

        [ColumnAttribute("RoomArea", "房间楼层")]
        public string RoomArea
        {
            get
            {
                return this.roomArea;
            }
            set
            {
                this.roomArea = value;
            }
        }

        [ColumnAttribute("MerchantID", "所属门店")]
        public string MerchantID
        {
            get
            {
                return this.merchantID;
            }
            set
            {
                this.merchantID = value;
            }
        }

        [ColumnAttribute("RoomTypeID", "房间类型")]
        public string RoomTypeID
        {
            get
            {
                return this.roomTypeID;
            }
            set
            {
                this.roomTypeID = value;
            }
        }

        [ColumnAttribute("BeginLenDate", "入住日期始")]
        public string BeginLenDate
        {
            get
            {
                return this.beginLenDate;
            }
            set
            {
                this.beginLenDate = value;
            }
        }

        [ColumnAttribute("BeginLenDate2", "入住日期止")]
        public string BeginLenDate2
        {
            get
            {
                return this.beginLenDate2;
            }
            set
            {
                this.beginLenDate2 = value;
            }
        }

        [ColumnAttribute("EndLenDate", "计划退房日期")]
        public string EndLenDate
        {
            get
            {
                return this.endLenDate;
            }
            set
            {
                this.endLenDate = value;
            }
        }

        /// <summary>
        /// BeginDate and EndDate are typed as DateTime?, while the time-like InDateTime and
        /// BackDateTime below are strings. Code that compares or sorts these values must treat the
        /// two groups differently.
        /// </summary>
        [ColumnAttribute("BeginDate", "操作时间")]
        public Nullable<DateTime> BeginDate
        {
            get
            {
                return this.beginDate;
            }
            set
            {
                this.beginDate = value;
            }
        }

        [ColumnAttribute("EndDate", "实际退房时间")]
        public Nullable<DateTime> EndDate
        {
            get
            {
                return this.endDate;
            }
            set
            {
                this.endDate = value;
            }
        }

        [ColumnAttribute("InDateTime", "实际入住时间2")]
        public string InDateTime
        {
            get
            {
                return this.inDateTime;
            }
            set
            {
                this.inDateTime = value;
            }
        }

        [ColumnAttribute("BackDateTime", "实际退房时间2")]
        public string BackDateTime
        {
            get
            {
                return this.backDateTime;
            }
            set
            {
                this.backDateTime = value;
            }
        }

        [ColumnAttribute("State", "入住状态")]
        public Nullable<int> State
        {
            get
            {
                return this.state;
            }
            set
            {
                this.state = value;
            }
        }

        [ColumnAttribute("CardSate", "申请类型")]
        public Nullable<int> CardSate
        {
            get
            {
                return this.cardSate;
            }
            set
            {
                this.cardSate = value;
            }
        }

        [ColumnAttribute("Kindno", "入住人员")]
        public string Kindno
        {
            get
            {
                return this.kindno;
            }
            set
            {
                this.kindno = value;
            }
        }

        /// <summary>
        /// Price is the only decimal column; both loaders read it through ConvertToDecimal.
        /// </summary>
        [ColumnAttribute("Price", "房间余额")]
        public Nullable<decimal> Price
        {
            get
            {
                return this.price;
            }
            set
            {
                this.price = value;
            }
        }

        [ColumnAttribute("Enabled", "有效")]
        public Nullable<int> Enabled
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

        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public Nullable<int> DeletionStateCode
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

        [ColumnAttribute("SortCode", "排序码")]
        public Nullable<int> SortCode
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

        [ColumnAttribute("CreateOn", "创建日期")]
        public Nullable<DateTime> CreateOn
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

        [ColumnAttribute("ModifiedOn", "修改日期")]
        public Nullable<DateTime> ModifiedOn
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

        [ColumnAttribute("Des", "低价说明")]
        public string Des
        {
            get
            {
                return this.des;
            }
            set
            {
                this.des = value;
            }
        }

        /// <summary>
        /// Leaves every property null, for callers that fill the entity by hand or call GetFrom or
        /// GetSingle afterwards.
        /// </summary>
        public tRoomUsePlanEntity()
        {
        }

        /// <summary>
        /// Fills the new instance from one DataRow through GetFrom. A row missing any of the mapped
        /// columns makes this constructor throw.
        /// </summary>
        public tRoomUsePlanEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads only the reader's current record. The caller must already have called Read and had
        /// it return true, because this constructor never advances the reader.
        /// </summary>
        public tRoomUsePlanEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// Forwards to GetSingle but discards its result. For a null or empty table the object is
        /// still created and keeps all its properties null, rather than the caller receiving null.
        /// </summary>
        public tRoomUsePlanEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Loads the first row of the table into this same instance and returns it, so the call
        /// both mutates and returns the receiver. Example: for a three-row table, row 0 is copied
        /// in and rows 1 and 2 are ignored. For a null or zero-row table the method returns null
        /// and leaves the current values untouched.
        /// </summary>
        public tRoomUsePlanEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }

            foreach (DataRow row in dataTable.Rows)
            {
                this.GetFrom(row);
                // Stops after the first iteration, so the foreach only serves to fetch the first
                // row.
                break;
            }

            // Returns this rather than a new object, so any earlier reference to the instance
            // already sees the loaded values.
            return this;
        }

        /// <summary>
        /// Builds a separate entity per row through the DataRow constructor; the current instance
        /// is neither read nor changed. A three-row table gives a list of three and a table with no
        /// rows gives an empty list. The table itself must not be null, because its Rows collection
        /// is read without a check.
        /// </summary>
        public List<tRoomUsePlanEntity> GetList(DataTable dataTable)
        {
            List<tRoomUsePlanEntity> li = new List<tRoomUsePlanEntity>();

            // Entities are added in the order of the table's Rows collection, so any sorting has
            // to happen on the table beforehand or on the list afterwards.
            foreach (DataRow row in dataTable.Rows)
            {
                li.Add(new tRoomUsePlanEntity(row));
            }
            return li;
        }

        /// <summary>
        /// Copies all 31 mapped columns of the row into the properties, choosing the converter by
        /// property type. Text goes through ConvertToString, and the nullable value types go
        /// through ConvertToDateTime, ConvertToInt or ConvertToDecimal. Columns are read one after
        /// another, so if a lookup or conversion throws partway, the properties already assigned
        /// keep their new values while the rest keep their old ones. Returns this to allow chained
        /// calls.
        /// </summary>
        public tRoomUsePlanEntity GetFrom(DataRow dataRow)
        {
            // The DataRow indexer finds the column by name and throws ArgumentException when the
            // row's table has no such column.
            this.Id = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldName]);
            this.TRoomUseInMain = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldTRoomUseInMain]);
            this.RoomID = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldRoomID]);
            this.RoomText = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldRoomText]);
            this.RoomArea = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldRoomArea]);
            this.MerchantID = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldMerchantID]);
            this.RoomTypeID = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldRoomTypeID]);
            this.BeginLenDate = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldBeginLenDate]);
            this.BeginLenDate2 = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldBeginLenDate2]);
            this.EndLenDate = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldEndLenDate]);
            // Date columns go through ConvertToDateTime, the same helper used further down for
            // CreateOn and ModifiedOn.
            this.BeginDate = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomUsePlanEntity.FieldBeginDate]);
            this.EndDate = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomUsePlanEntity.FieldEndDate]);
            this.InDateTime = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldInDateTime]);
            this.BackDateTime = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldBackDateTime]);
            this.State = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUsePlanEntity.FieldState]);
            this.CardSate = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUsePlanEntity.FieldCardSate]);
            this.Kindno = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldKindno]);
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataRow[tRoomUsePlanEntity.FieldPrice]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUsePlanEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUsePlanEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tRoomUsePlanEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldDescription]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomUsePlanEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldCreateUserId]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tRoomUsePlanEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldModifiedBy]);
            // Des is the last column read. Adding a column means adding a Field string, a backing
            // field, a property and a line in both GetFrom overloads, all kept in step.
            this.Des = BaseBusinessLogic.ConvertToString(dataRow[tRoomUsePlanEntity.FieldDes]);
            return this;
        }

        /// <summary>
        /// Applies the same mapping as the DataRow overload to the reader's current record. The
        /// reader must already be on a record through a prior Read that returned true. This method
        /// neither advances nor closes the reader, so the caller keeps ownership of it and of its
        /// lifetime.
        /// </summary>
        public tRoomUsePlanEntity GetFrom(IDataReader dataReader)
        {
            // The reader's name indexer fails for an unknown column name, as the DataRow version
            // does, so the query result must contain the same set of columns for both overloads.
            this.Id = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldName]);
            this.TRoomUseInMain = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldTRoomUseInMain]);
            this.RoomID = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldRoomID]);
            this.RoomText = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldRoomText]);
            this.RoomArea = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldRoomArea]);
            this.MerchantID = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldMerchantID]);
            this.RoomTypeID = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldRoomTypeID]);
            this.BeginLenDate = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldBeginLenDate]);
            this.BeginLenDate2 = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldBeginLenDate2]);
            this.EndLenDate = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldEndLenDate]);
            this.BeginDate = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomUsePlanEntity.FieldBeginDate]);
            this.EndDate = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomUsePlanEntity.FieldEndDate]);
            this.InDateTime = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldInDateTime]);
            this.BackDateTime = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldBackDateTime]);
            this.State = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUsePlanEntity.FieldState]);
            this.CardSate = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUsePlanEntity.FieldCardSate]);
            this.Kindno = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldKindno]);
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataReader[tRoomUsePlanEntity.FieldPrice]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUsePlanEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUsePlanEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tRoomUsePlanEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldDescription]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomUsePlanEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldCreateUserId]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tRoomUsePlanEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldModifiedBy]);
            this.Des = BaseBusinessLogic.ConvertToString(dataReader[tRoomUsePlanEntity.FieldDes]);
            // Returns the same instance, so the IDataReader constructor and other callers can use
            // the loaded object directly.
            return this;
        }
    }
}
