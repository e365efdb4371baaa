/*
 * Maps one row of the CardPosItem table onto a serializable entity with 46 properties, one per
 * column. The columns cover codes and names, audit fields, use rules, money amounts, hour values
 * and stock values. Static Field constants carry the column names. The two GetFrom overloads read
 * each column by that name from a DataRow or from an IDataReader's current record, converting it
 * through the BaseBusinessLogic helper that matches the property's type. Constructors forward to
 * GetFrom or GetSingle. GetSingle loads this instance from the first row of a table, and GetList
 * turns every row into its own new entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡消费项目实体类：表 CardPosItem 的一行。
    /// </summary>
    [Serializable]
    public class CardPosItemEntity : BaseEntity
    {
        /// <summary>
        /// Static and shared by all instances. It is not readonly, so any assignment changes the
        /// stored table name for the whole process.
        /// </summary>
        [NonSerialized]
        public static string TableName = "CardPosItem";

        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// One constant per column, 46 in all, in the same order as the properties and the GetFrom
        /// assignments. GetFrom indexes the row or reader by these values, so each must equal the
        /// real column name exactly. Because they are static and writable, changing one affects
        /// lookups for every instance.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// From here on the columns are specific to this table. The constant values reproduce the
        /// column names exactly as spelled, including UpLimite and SecondeMoney, so a rename has to
        /// happen in the table and here together.
        /// </summary>
        [NonSerialized]
        public static string FieldAllowUseTimes = "AllowUseTimes";
        [NonSerialized]
        public static string FieldMoneyOnTimes = "MoneyOnTimes";
        [NonSerialized]
        public static string FieldBLOnAddTimes = "BLOnAddTimes";
        [NonSerialized]
        public static string FieldUseModel = "UseModel";
        [NonSerialized]
        public static string FieldAddTimesBack = "AddTimesBack";
        [NonSerialized]
        public static string FieldChargeModel = "ChargeModel";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldUseTimeCheck = "UseTimeCheck";
        [NonSerialized]
        public static string FieldCanOverTimeCheck = "CanOverTimeCheck";
        [NonSerialized]
        public static string FieldAutoDownRight = "AutoDownRight";
        [NonSerialized]
        public static string FieldUseIdRule = "UseIdRule";
        [NonSerialized]
        public static string FieldItemUse = "ItemUse";
        [NonSerialized]
        public static string FieldLimitNum = "LimitNum";
        [NonSerialized]
        public static string FieldCurNum = "CurNum";
        [NonSerialized]
        public static string FieldTimeRuleId = "TimeRuleId";
        [NonSerialized]
        public static string FieldKindNo = "KindNo";
        [NonSerialized]
        public static string FieldYJMoney = "YJMoney";
        [NonSerialized]
        public static string FieldBorrowLog = "BorrowLog";
        [NonSerialized]
        public static string FieldCountMoneyLog = "CountMoneyLog";
        [NonSerialized]
        public static string FieldRentMoney = "RentMoney";
        [NonSerialized]
        public static string FieldCountBack = "CountBack";
        [NonSerialized]
        public static string FieldCountBackMoneyModel = "CountBackMoneyModel";
        [NonSerialized]
        public static string FieldCountBackMoney = "CountBackMoney";
        [NonSerialized]
        public static string FieldCountType = "CountType";
        [NonSerialized]
        public static string FieldFreeTimeHour = "FreeTimeHour";
        [NonSerialized]
        public static string FieldUpLimite = "UpLimite";
        [NonSerialized]
        public static string FieldFirstHour = "FirstHour";
        [NonSerialized]
        public static string FieldFirstMoney = "FirstMoney";
        [NonSerialized]
        public static string FieldSecondHour = "SecondHour";
        [NonSerialized]
        public static string FieldSecondHourLimit = "SecondHourLimit";
        [NonSerialized]
        public static string FieldSecondeMoney = "SecondeMoney";
        [NonSerialized]
        public static string FieldDCMoney = "DCMoney";
        [NonSerialized]
        public static string FieldAllStock = "AllStock";
        [NonSerialized]
        public static string FieldUseStock = "UseStock";
        #endregion

        #region 属性
        /// <summary>
        /// Properties come in four kinds: Nullable&lt;int&gt;, Nullable&lt;decimal&gt;,
        /// Nullable&lt;DateTime&gt; and string. Each GetFrom line picks the converter that matches
        /// its property's type, so changing a property's type also means changing its converter in
        /// both overloads.
        /// </summary>
        [ColumnAttribute("Id", "Id")]
        public Nullable<int> Id { get; set; }
        [ColumnAttribute("SortCode", "SortCode")]
        public Nullable<int> SortCode { get; set; }
        [ColumnAttribute("Code", "Code")]
        public string Code { get; set; }
        [ColumnAttribute("Name", "Name")]
        public string Name { get; set; }
        [ColumnAttribute("CreateUserId", "CreateUserId")]
        public string CreateUserId { get; set; }
        [ColumnAttribute("CreateBy", "CreateBy")]
        public string CreateBy { get; set; }
        [ColumnAttribute("CreateOn", "CreateOn")]
        public Nullable<DateTime> CreateOn { get; set; }
        [ColumnAttribute("ModifiedUserId", "ModifiedUserId")]
        public string ModifiedUserId { get; set; }
        [ColumnAttribute("ModifiedBy", "ModifiedBy")]
        public string ModifiedBy { get; set; }
        [ColumnAttribute("ModifiedOn", "ModifiedOn")]
        public Nullable<DateTime> ModifiedOn { get; set; }
        /// <summary>
        /// AllowUseTimes is a string, as are LimitNum, CurNum, AllStock and UseStock further down.
        /// All are read with ConvertToString, so code that compares or adds them as numbers has to
        /// parse them first.
        /// </summary>
        [ColumnAttribute("AllowUseTimes", "AllowUseTimes")]
        public string AllowUseTimes { get; set; }
        /// <summary>
        /// Money and hour columns such as this one are Nullable&lt;decimal&gt; and are read with
        /// ConvertToDecimal, so fractional amounts are kept. The int columns go through
        /// ConvertToInt instead.
        /// </summary>
        [ColumnAttribute("MoneyOnTimes", "MoneyOnTimes")]
        public Nullable<decimal> MoneyOnTimes { get; set; }
        [ColumnAttribute("BLOnAddTimes", "BLOnAddTimes")]
        public string BLOnAddTimes { get; set; }
        [ColumnAttribute("UseModel", "UseModel")]
        public string UseModel { get; set; }
        [ColumnAttribute("AddTimesBack", "AddTimesBack")]
        public string AddTimesBack { get; set; }
        [ColumnAttribute("ChargeModel", "ChargeModel")]
        public string ChargeModel { get; set; }
        /// <summary>
        /// DeletionStateCode and Enabled are plain Nullable&lt;int&gt; here. Nothing in this class
        /// reads them or filters rows by them.
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public Nullable<int> DeletionStateCode { get; set; }
        [ColumnAttribute("Enabled", "Enabled")]
        public Nullable<int> Enabled { get; set; }
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }
        [ColumnAttribute("UseTimeCheck", "UseTimeCheck")]
        public string UseTimeCheck { get; set; }
        [ColumnAttribute("CanOverTimeCheck", "CanOverTimeCheck")]
        public string CanOverTimeCheck { get; set; }
        [ColumnAttribute("AutoDownRight", "AutoDownRight")]
        public string AutoDownRight { get; set; }
        [ColumnAttribute("UseIdRule", "UseIdRule")]
        public string UseIdRule { get; set; }
        [ColumnAttribute("ItemUse", "ItemUse")]
        public string ItemUse { get; set; }
        [ColumnAttribute("LimitNum", "LimitNum")]
        public string LimitNum { get; set; }
        [ColumnAttribute("CurNum", "CurNum")]
        public string CurNum { get; set; }
        [ColumnAttribute("TimeRuleId", "TimeRuleId")]
        public string TimeRuleId { get; set; }
        [ColumnAttribute("KindNo", "KindNo")]
        public Nullable<int> KindNo { get; set; }
        [ColumnAttribute("YJMoney", "YJMoney")]
        public Nullable<decimal> YJMoney { get; set; }
        [ColumnAttribute("BorrowLog", "BorrowLog")]
        public string BorrowLog { get; set; }
        [ColumnAttribute("CountMoneyLog", "CountMoneyLog")]
        public Nullable<decimal> CountMoneyLog { get; set; }
        [ColumnAttribute("RentMoney", "RentMoney")]
        public Nullable<decimal> RentMoney { get; set; }
        [ColumnAttribute("CountBack", "CountBack")]
        public Nullable<int> CountBack { get; set; }
        [ColumnAttribute("CountBackMoneyModel", "CountBackMoneyModel")]
        public Nullable<int> CountBackMoneyModel { get; set; }
        [ColumnAttribute("CountBackMoney", "CountBackMoney")]
        public Nullable<decimal> CountBackMoney { get; set; }
        [ColumnAttribute("CountType", "CountType")]
        public Nullable<int> CountType { get; set; }
        [ColumnAttribute("FreeTimeHour", "FreeTimeHour")]
        public Nullable<decimal> FreeTimeHour { get; set; }
        [ColumnAttribute("UpLimite", "UpLimite")]
        public Nullable<decimal> UpLimite { get; set; }
        [ColumnAttribute("FirstHour", "FirstHour")]
        public Nullable<decimal> FirstHour { get; set; }
        [ColumnAttribute("FirstMoney", "FirstMoney")]
        public Nullable<decimal> FirstMoney { get; set; }
        [ColumnAttribute("SecondHour", "SecondHour")]
        public Nullable<decimal> SecondHour { get; set; }
        /// <summary>
        /// Of the columns whose names contain Hour, only this one is an int. FreeTimeHour,
        /// FirstHour and SecondHour are decimals, so mixing them in arithmetic needs a conversion.
        /// </summary>
        [ColumnAttribute("SecondHourLimit", "SecondHourLimit")]
        public Nullable<int> SecondHourLimit { get; set; }
        [ColumnAttribute("SecondeMoney", "SecondeMoney")]
        public Nullable<decimal> SecondeMoney { get; set; }
        [ColumnAttribute("DCMoney", "DCMoney")]
        public Nullable<decimal> DCMoney { get; set; }
        [ColumnAttribute("AllStock", "AllStock")]
        public string AllStock { get; set; }
        [ColumnAttribute("UseStock", "UseStock")]
        public string UseStock { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// Leaves all 46 properties null, for callers that fill the entity by hand.
        /// </summary>
        public CardPosItemEntity()
        {
        }

        /// <summary>
        /// Loads every column from the given row at construction; the row must contain all 46
        /// columns.
        /// </summary>
        public CardPosItemEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record, so the caller must have advanced the reader with
        /// Read() before constructing.
        /// </summary>
        public CardPosItemEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The null that GetSingle returns for a null or empty table is dropped here. Such an
        /// entity keeps every property null rather than making the constructor fail.
        /// </summary>
        public CardPosItemEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Returns this instance after loading row 0, or returns null and leaves every property
        /// unchanged when the table is null or has no rows. Given a table of five rows, only the
        /// first row's values end up in the entity.
        /// </summary>
        public CardPosItemEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Does not read or alter this instance. It creates one new entity per row in row order, so
        /// three rows give a list of three independent objects and zero rows give an empty list.
        /// </summary>
        public List<CardPosItemEntity> GetList(DataTable dataTable)
        {
            List<CardPosItemEntity> entitys = new List<CardPosItemEntity>();
            // The table itself must not be null: there is no check before Rows is read, unlike in
            // GetSingle.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new CardPosItemEntity(dataRow));
            }
            return entitys;
        }

        /// <summary>
        /// Overwrites every property declared in this class from its column, so a reused instance
        /// keeps nothing from its previous load. A DataRow indexed by a column name its table does
        /// not have throws ArgumentException, so a query that selects only some columns cannot be
        /// loaded through this method.
        /// </summary>
        public CardPosItemEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            AllowUseTimes = BaseBusinessLogic.ConvertToString(dataRow[FieldAllowUseTimes]);
            // The converter has to match the property's type. ConvertToDecimal feeds the
            // Nullable<decimal> properties, ConvertToInt the Nullable<int> ones, ConvertToDateTime
            // the dates and ConvertToString the strings, and any mismatch would fail to compile.
            MoneyOnTimes = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMoneyOnTimes]);
            BLOnAddTimes = BaseBusinessLogic.ConvertToString(dataRow[FieldBLOnAddTimes]);
            UseModel = BaseBusinessLogic.ConvertToString(dataRow[FieldUseModel]);
            AddTimesBack = BaseBusinessLogic.ConvertToString(dataRow[FieldAddTimesBack]);
            ChargeModel = BaseBusinessLogic.ConvertToString(dataRow[FieldChargeModel]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            UseTimeCheck = BaseBusinessLogic.ConvertToString(dataRow[FieldUseTimeCheck]);
            CanOverTimeCheck = BaseBusinessLogic.ConvertToString(dataRow[FieldCanOverTimeCheck]);
            AutoDownRight = BaseBusinessLogic.ConvertToString(dataRow[FieldAutoDownRight]);
            UseIdRule = BaseBusinessLogic.ConvertToString(dataRow[FieldUseIdRule]);
            ItemUse = BaseBusinessLogic.ConvertToString(dataRow[FieldItemUse]);
            // LimitNum and CurNum are read as strings, not numbers, so their text is kept as
            // stored and no numeric check happens here.
            LimitNum = BaseBusinessLogic.ConvertToString(dataRow[FieldLimitNum]);
            CurNum = BaseBusinessLogic.ConvertToString(dataRow[FieldCurNum]);
            TimeRuleId = BaseBusinessLogic.ConvertToString(dataRow[FieldTimeRuleId]);
            KindNo = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindNo]);
            YJMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYJMoney]);
            BorrowLog = BaseBusinessLogic.ConvertToString(dataRow[FieldBorrowLog]);
            CountMoneyLog = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldCountMoneyLog]);
            RentMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRentMoney]);
            CountBack = BaseBusinessLogic.ConvertToInt(dataRow[FieldCountBack]);
            CountBackMoneyModel = BaseBusinessLogic.ConvertToInt(dataRow[FieldCountBackMoneyModel]);
            CountBackMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldCountBackMoney]);
            CountType = BaseBusinessLogic.ConvertToInt(dataRow[FieldCountType]);
            FreeTimeHour = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFreeTimeHour]);
            UpLimite = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldUpLimite]);
            FirstHour = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFirstHour]);
            FirstMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFirstMoney]);
            SecondHour = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSecondHour]);
            SecondHourLimit = BaseBusinessLogic.ConvertToInt(dataRow[FieldSecondHourLimit]);
            SecondeMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSecondeMoney]);
            DCMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDCMoney]);
            AllStock = BaseBusinessLogic.ConvertToString(dataRow[FieldAllStock]);
            UseStock = BaseBusinessLogic.ConvertToString(dataRow[FieldUseStock]);
            // Returns the same instance so GetSingle and other callers can load and use it in one
            // step.
            return this;
        }

        /// <summary>
        /// Repeats the DataRow mapping line for line against the reader's current record. Any
        /// column added, removed or retyped must be changed identically in both overloads, or
        /// entities loaded the two ways will differ.
        /// </summary>
        public CardPosItemEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            AllowUseTimes = BaseBusinessLogic.ConvertToString(dataReader[FieldAllowUseTimes]);
            MoneyOnTimes = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMoneyOnTimes]);
            BLOnAddTimes = BaseBusinessLogic.ConvertToString(dataReader[FieldBLOnAddTimes]);
            UseModel = BaseBusinessLogic.ConvertToString(dataReader[FieldUseModel]);
            AddTimesBack = BaseBusinessLogic.ConvertToString(dataReader[FieldAddTimesBack]);
            ChargeModel = BaseBusinessLogic.ConvertToString(dataReader[FieldChargeModel]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            UseTimeCheck = BaseBusinessLogic.ConvertToString(dataReader[FieldUseTimeCheck]);
            CanOverTimeCheck = BaseBusinessLogic.ConvertToString(dataReader[FieldCanOverTimeCheck]);
            AutoDownRight = BaseBusinessLogic.ConvertToString(dataReader[FieldAutoDownRight]);
            UseIdRule = BaseBusinessLogic.ConvertToString(dataReader[FieldUseIdRule]);
            ItemUse = BaseBusinessLogic.ConvertToString(dataReader[FieldItemUse]);
            LimitNum = BaseBusinessLogic.ConvertToString(dataReader[FieldLimitNum]);
            CurNum = BaseBusinessLogic.ConvertToString(dataReader[FieldCurNum]);
            TimeRuleId = BaseBusinessLogic.ConvertToString(dataReader[FieldTimeRuleId]);
            KindNo = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindNo]);
            YJMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYJMoney]);
            BorrowLog = BaseBusinessLogic.ConvertToString(dataReader[FieldBorrowLog]);
            CountMoneyLog = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldCountMoneyLog]);
            RentMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRentMoney]);
            CountBack = BaseBusinessLogic.ConvertToInt(dataReader[FieldCountBack]);
            CountBackMoneyModel = BaseBusinessLogic.ConvertToInt(dataReader[FieldCountBackMoneyModel]);
            CountBackMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldCountBackMoney]);
            CountType = BaseBusinessLogic.ConvertToInt(dataReader[FieldCountType]);
            FreeTimeHour = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFreeTimeHour]);
            UpLimite = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldUpLimite]);
            FirstHour = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFirstHour]);
            FirstMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFirstMoney]);
            SecondHour = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSecondHour]);
            SecondHourLimit = BaseBusinessLogic.ConvertToInt(dataReader[FieldSecondHourLimit]);
            SecondeMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSecondeMoney]);
            DCMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDCMoney]);
            AllStock = BaseBusinessLogic.ConvertToString(dataReader[FieldAllStock]);
            // The last column read; after it every one of the 46 properties has been replaced from
            // the current record.
            UseStock = BaseBusinessLogic.ConvertToString(dataReader[FieldUseStock]);
            return this;
        }
        #endregion
    }
}
