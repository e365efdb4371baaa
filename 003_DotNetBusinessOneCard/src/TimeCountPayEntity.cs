/*
 * Maps one row of the TimeCountPay table onto an object with 28 nullable, typed properties, using
 * the static Field* strings as column names. Values come in through GetFrom, from either a DataRow
 * or an IDataReader positioned on a record; GetSingle feeds it the first row of a DataTable, and
 * GetList builds one new entity per row. Each of the three data constructors just calls one of
 * these loaders on the new instance. Every GetFrom overload assigns all 28 properties through
 * their setters and returns the same instance, so a reused entity has all its values replaced.
 */
using System;
using DotNet.Utilities;
using System.Collections.Generic;
using System.Data;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// TimeCountPay。计时收费方案主表:TimeCountPay
	/// </summary>
	[Serializable]
	public class TimeCountPayEntity : BaseEntity
	{
        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "TimeCountPay";
        /// <summary>
        /// 主键
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;
        /// <summary>
        /// Id
        /// </summary>		
        [NonSerialized]
        public static String FieldId = "Id";
        /// <summary>
        /// Code
        /// </summary>		
        [NonSerialized]
        public static String FieldCode = "Code";
        /// <summary>
        /// Name
        /// </summary>		
        [NonSerialized]
        public static String FieldName = "Name";
        /// <summary>
        /// CountType
        /// </summary>		
        [NonSerialized]
        public static String FieldCountType = "CountType";
        /// <summary>
        /// FreeTimeHour
        /// </summary>		
        [NonSerialized]
        public static String FieldFreeTimeHour = "FreeTimeHour";
        /// <summary>
        /// FreeTimeMinute
        /// </summary>		
        [NonSerialized]
        public static String FieldFreeTimeMinute = "FreeTimeMinute";
        /// <summary>
        /// UpLimite
        /// </summary>		
        [NonSerialized]
        public static String FieldUpLimite = "UpLimite";
        /// <summary>
        /// FirstHour
        /// </summary>		
        [NonSerialized]
        public static String FieldFirstHour = "FirstHour";
        /// <summary>
        /// FirstMinute
        /// </summary>		
        [NonSerialized]
        public static String FieldFirstMinute = "FirstMinute";
        /// <summary>
        /// FirstMoney
        /// </summary>		
        [NonSerialized]
        public static String FieldFirstMoney = "FirstMoney";
        /// <summary>
        /// SecondHour
        /// </summary>		
        [NonSerialized]
        public static String FieldSecondHour = "SecondHour";
        /// <summary>
        /// SecondMinute
        /// </summary>		
        [NonSerialized]
        public static String FieldSecondMinute = "SecondMinute";
        /// <summary>
        /// SecondeMoney
        /// </summary>		
        [NonSerialized]
        public static String FieldSecondeMoney = "SecondeMoney";
        /// <summary>
        /// DCMoney
        /// </summary>		
        [NonSerialized]
        public static String FieldDCMoney = "DCMoney";
        /// <summary>
        /// Enabled
        /// </summary>		
        [NonSerialized]
        public static String FieldEnabled = "Enabled";
        /// <summary>
        /// DeletionStateCode
        /// </summary>		
        [NonSerialized]
        public static String FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// SortCode
        /// </summary>		
        [NonSerialized]
        public static String FieldSortCode = "SortCode";
        /// <summary>
        /// Description
        /// </summary>		
        [NonSerialized]
        public static String FieldDescription = "Description";
        /// <summary>
        /// CreateOn
        /// </summary>		
        [NonSerialized]
        public static String FieldCreateOn = "CreateOn";
        /// <summary>
        /// CreateUserId
        /// </summary>		
        [NonSerialized]
        public static String FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// CreateBy
        /// </summary>		
        [NonSerialized]
        public static String FieldCreateBy = "CreateBy";
        /// <summary>
        /// ModifiedOn
        /// </summary>		
        [NonSerialized]
        public static String FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// ModifiedUserId
        /// </summary>		
        [NonSerialized]
        public static String FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// ModifiedBy
        /// </summary>		
        [NonSerialized]
        public static String FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// CountBack
        /// </summary>		
        [NonSerialized]
        public static String FieldCountBack = "CountBack";
        /// <summary>
        /// CountBackMoneyModel
        /// </summary>		
        [NonSerialized]
        public static String FieldCountBackMoneyModel = "CountBackMoneyModel";
        /// <summary>
        /// CountBackMoney
        /// </summary>		
        [NonSerialized]
        public static String FieldCountBackMoney = "CountBackMoney";
        /// <summary>
        /// SecondHourLimit
        /// </summary>		
        [NonSerialized]
        public static String FieldSecondHourLimit = "SecondHourLimit";
        /// <summary>
        /// Id
        /// </summary>
        private Nullable<int> id;
        /// <summary>
        /// Code
        /// </summary>
        private string code;
        /// <summary>
        /// Name
        /// </summary>
        private string name;
        /// <summary>
        /// CountType
        /// </summary>
        private Nullable<int> countType;
        /// <summary>
        /// FreeTimeHour
        /// </summary>
        private Nullable<decimal> freeTimeHour;
        /// <summary>
        /// FreeTimeMinute
        /// </summary>
        private Nullable<int> freeTimeMinute;
        /// <summary>
        /// UpLimite
        /// </summary>
        private Nullable<decimal> upLimite;
        /// <summary>
        /// FirstHour
        /// </summary>
        private Nullable<decimal> firstHour;
        /// <summary>
        /// FirstMinute
        /// </summary>
        private Nullable<int> firstMinute;
        /// <summary>
        /// FirstMoney
        /// </summary>
        private Nullable<decimal> firstMoney;
        /// <summary>
        /// SecondHour
        /// </summary>
        private Nullable<decimal> secondHour;
        /// <summary>
        /// SecondMinute
        /// </summary>
        private Nullable<int> secondMinute;
        /// <summary>
        /// SecondeMoney
        /// </summary>
        private Nullable<decimal> secondeMoney;
        /// <summary>
        /// DCMoney
        /// </summary>
        private Nullable<decimal> dCMoney;
        /// <summary>
        /// Enabled
        /// </summary>
        private Nullable<int> enabled;
        /// <summary>
        /// DeletionStateCode
        /// </summary>
        private Nullable<int> deletionStateCode;
        /// <summary>
        /// SortCode
        /// </summary>
        private Nullable<int> sortCode;
        /// <summary>
        /// Description
        /// </summary>
        private string description;
        /// <summary>
        /// CreateOn
        /// </summary>
        private Nullable<DateTime> createOn;
        /// <summary>
        /// CreateUserId
        /// </summary>
        private string createUserId;
        /// <summary>
        /// CreateBy
        /// </summary>
        private string createBy;
        /// <summary>
        /// ModifiedOn
        /// </summary>
        private Nullable<DateTime> modifiedOn;
        /// <summary>
        /// ModifiedUserId
        /// </summary>
        private string modifiedUserId;
        /// <summary>
        /// ModifiedBy
        /// </summary>
        private string modifiedBy;
        /// <summary>
        /// CountBack
        /// </summary>
        private Nullable<int> countBack;
        /// <summary>
        /// CountBackMoneyModel
        /// </summary>
        private Nullable<int> countBackMoneyModel;
        /// <summary>
        /// CountBackMoney
        /// </summary>
        private Nullable<decimal> countBackMoney;
        /// <summary>
        /// SecondHourLimit
        /// </summary>
        private Nullable<int> secondHourLimit;

        /// <summary>
        /// Id
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public Nullable<int> Id
        {
            // The backing field stays null until GetFrom or a caller assigns it; the parameterless
            // constructor sets nothing, so every property of a freshly built entity reads as null.
            get
            {
                return this.id;
            }
            // Setters store whatever they are given, including null or negative numbers, with no
            // range check; both GetFrom overloads assign through these setters rather than the
            // backing fields.
            set
            {
                this.id = value;
            }
        }
        /// <summary>
        /// Code
        /// </summary>
        [ColumnAttribute("Code", "编码")]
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
        /// Name
        /// </summary>
        [ColumnAttribute("Name", "方案名称")]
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
        /// <summary>
        /// CountType
        /// </summary>
        [ColumnAttribute("CountType", "计费方式")]
        public Nullable<int> CountType
        {
            // Held as a nullable int, so it can be any integer or null; nothing in this class
            // limits it to a fixed set of codes.
            get
            {
                return this.countType;
            }
            set
            {
                this.countType = value;
            }
        }
        /// <summary>
        /// FreeTimeHour
        /// </summary>
        [ColumnAttribute("FreeTimeHour", "起始免费小时")]
        public Nullable<decimal> FreeTimeHour
        {
            // The hour part of this pair is decimal, so it can hold a fractional value such as
            // 1.5, while the matching FreeTimeMinute is an int; GetFrom reads the two with
            // ConvertToDecimal and ConvertToInt respectively.
            get
            {
                return this.freeTimeHour;
            }
            set
            {
                this.freeTimeHour = value;
            }
        }
        /// <summary>
        /// FreeTimeMinute
        /// </summary>
        [ColumnAttribute("FreeTimeMinute", "起始免费分钟")]
        public Nullable<int> FreeTimeMinute
        {
            // The minute part is an int, unlike the decimal hour part beside it, so a value like
            // 30 is kept whole; the two are stored separately and are never combined here.
            get
            {
                return this.freeTimeMinute;
            }
            set
            {
                this.freeTimeMinute = value;
            }
        }
        /// <summary>
        /// UpLimite
        /// </summary>
        [ColumnAttribute("UpLimite", "计时最高收费")]
        public Nullable<decimal> UpLimite
        {
            // A nullable decimal filled by ConvertToDecimal in GetFrom; it is only stored here,
            // and nothing in this class compares it with the other money values.
            get
            {
                return this.upLimite;
            }
            set
            {
                this.upLimite = value;
            }
        }
        /// <summary>
        /// FirstHour
        /// </summary>
        [ColumnAttribute("FirstHour", "定额首计小时")]
        public Nullable<decimal> FirstHour
        {
            // The First* group is an hour as decimal, a minute as int and an amount as decimal,
            // the same shape as the Second* group further down; each value is stored on its own.
            get
            {
                return this.firstHour;
            }
            set
            {
                this.firstHour = value;
            }
        }
        /// <summary>
        /// FirstMinute
        /// </summary>
        [ColumnAttribute("FirstMinute", "定额首计分钟")]
        public Nullable<int> FirstMinute
        {
            get
            {
                return this.firstMinute;
            }
            set
            {
                this.firstMinute = value;
            }
        }
        /// <summary>
        /// FirstMoney
        /// </summary>
        [ColumnAttribute("FirstMoney", "定额首计金额")]
        public Nullable<decimal> FirstMoney
        {
            // Money values use decimal rather than double, so amounts such as 0.10 are kept
            // exactly, without binary rounding.
            get
            {
                return this.firstMoney;
            }
            set
            {
                this.firstMoney = value;
            }
        }
        /// <summary>
        /// SecondHour
        /// </summary>
        [ColumnAttribute("SecondHour", "计时收费小时")]
        public Nullable<decimal> SecondHour
        {
            get
            {
                return this.secondHour;
            }
            set
            {
                this.secondHour = value;
            }
        }
        /// <summary>
        /// SecondMinute
        /// </summary>
        [ColumnAttribute("SecondMinute", "计时收费分钟")]
        public Nullable<int> SecondMinute
        {
            get
            {
                return this.secondMinute;
            }
            set
            {
                this.secondMinute = value;
            }
        }
        /// <summary>
        /// SecondeMoney
        /// </summary>
        [ColumnAttribute("SecondeMoney", "计时收费金额")]
        public Nullable<decimal> SecondeMoney
        {
            // The property, its backing field and FieldSecondeMoney all use the spelling
            // SecondeMoney, and GetFrom looks the column up by that exact text, so renaming one
            // without the others breaks the lookup.
            get
            {
                return this.secondeMoney;
            }
            set
            {
                this.secondeMoney = value;
            }
        }
        /// <summary>
        /// DCMoney
        /// </summary>
        [ColumnAttribute("DCMoney", "单次扣费金额")]
        public Nullable<decimal> DCMoney
        {
            // Another nullable decimal amount; GetFrom reads it from the column named in
            // FieldDCMoney.
            get
            {
                return this.dCMoney;
            }
            set
            {
                this.dCMoney = value;
            }
        }
        /// <summary>
        /// Enabled
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public Nullable<int> Enabled
        {
            // Typed as int? rather than bool, so it can hold any integer or null, not only two
            // states.
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }
        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public Nullable<int> DeletionStateCode
        {
            // Like Enabled, this is a nullable int; the class stores it and never checks it, so
            // any filtering on it happens outside this type.
            get
            {
                return this.deletionStateCode;
            }
            set
            {
                this.deletionStateCode = value;
            }
        }
        /// <summary>
        /// SortCode
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public Nullable<int> SortCode
        {
            // A nullable int; when it is null it gives no ordering value of its own.
            get
            {
                return this.sortCode;
            }
            set
            {
                this.sortCode = value;
            }
        }
        /// <summary>
        /// Description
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
        /// <summary>
        /// CreateOn
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public Nullable<DateTime> CreateOn
        {
            // Both CreateOn and ModifiedOn are nullable DateTime values filled by
            // ConvertToDateTime, so a row may leave either of them unset.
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
        /// CreateUserId
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            // User ids are kept as strings, not numbers, and GetFrom reads them with
            // ConvertToString like the other text columns.
            get
            {
                return this.createUserId;
            }
            set
            {
                this.createUserId = value;
            }
        }
        /// <summary>
        /// CreateBy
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
        /// <summary>
        /// ModifiedOn
        /// </summary>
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
        /// <summary>
        /// ModifiedUserId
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
        /// <summary>
        /// ModifiedBy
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
        /// <summary>
        /// CountBack
        /// </summary>
        [ColumnAttribute("CountBack", "启用计损")]
        public Nullable<int> CountBack
        {
            // A nullable int read with ConvertToInt; it sits beside CountBackMoneyModel and
            // CountBackMoney, but this class links the three in no way.
            get
            {
                return this.countBack;
            }
            set
            {
                this.countBack = value;
            }
        }
        /// <summary>
        /// CountBackMoneyModel
        /// </summary>
        [ColumnAttribute("CountBackMoneyModel", "计损模式")]
        public Nullable<int> CountBackMoneyModel
        {
            // A nullable int, loaded and stored independently of CountBack.
            get
            {
                return this.countBackMoneyModel;
            }
            set
            {
                this.countBackMoneyModel = value;
            }
        }
        /// <summary>
        /// CountBackMoney
        /// </summary>
        [ColumnAttribute("CountBackMoney", "计损固定金额")]
        public Nullable<decimal> CountBackMoney
        {
            // A nullable decimal amount, read with ConvertToDecimal.
            get
            {
                return this.countBackMoney;
            }
            set
            {
                this.countBackMoney = value;
            }
        }
        /// <summary>
        /// SecondHourLimit
        /// </summary>
        [ColumnAttribute("SecondHourLimit", "计时超时算入")]
        public Nullable<int> SecondHourLimit
        {
            // Unlike SecondHour, which is decimal, this is a nullable int and is read with
            // ConvertToInt.
            get
            {
                return this.secondHourLimit;
            }
            set
            {
                this.secondHourLimit = value;
            }
        }

        /// <summary>
        /// 默认构造
        /// </summary>
        public TimeCountPayEntity()
        {}
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public TimeCountPayEntity(DataRow dataRow)
        {
            // Delegates to GetFrom(DataRow), so the row must contain all 28 columns named by the
            // Field* strings, or the lookup throws while the object is being built.
            GetFrom(dataRow);
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        public TimeCountPayEntity(IDataReader dataReader)
        {
            // Reads the record the reader is currently on, so the caller must already have
            // advanced it with Read(); the reader is neither advanced nor closed here.
            GetFrom(dataReader);
        }
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="dataTable">DataTable</param>
        public TimeCountPayEntity(DataTable dataTable)
        {
            // The value returned by GetSingle is discarded, so when the table is null or has no
            // rows the constructor still yields an entity with every property null, not a null
            // reference.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 获取单体
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        /// <returns>TimeCountPayEntity</returns>
        public TimeCountPayEntity GetSingle(DataTable dataTable)
        {
            // A null table or one with no rows returns null and leaves this instance untouched;
            // the short-circuit OR makes sure Rows is never read on a null table.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop is used only to reach the first row: with a table of 3 rows, only Rows[0]
            // fills this entity and the other two are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                // Leaving after the first pass stops later rows from overwriting the values just
                // loaded.
                break;
            }
            // Returns the same instance that was filled, not a copy, so the caller and this object
            // share the loaded state.
            return this;
        }
        /// <summary>
        /// 获取集合
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        /// <returns>TimeCountPayEntity集合</returns>
        public List<TimeCountPayEntity> GetList(DataTable dataTable)
        {
            // A new list is made on every call, so separate calls never share a list.
            List<TimeCountPayEntity> timeCountPayEntityList = new List<TimeCountPayEntity>();
            // There is no null check on this path: a null table throws NullReferenceException when
            // Rows is read, while an empty table gives an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own new entity through the DataRow constructor, so a table
                // with 2 rows yields 2 separate objects, in the same order as the rows, and this
                // instance is left unchanged.
                timeCountPayEntityList.Add(new TimeCountPayEntity(dataRow));
            }
            return timeCountPayEntityList;
        }
        /// <summary>
        /// 获取单体
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        /// <returns>TimeCountPayEntity</returns>
        public TimeCountPayEntity GetFrom(DataRow dataRow)
        {
            // Columns are read by name through the Field* strings, so their order in the query
            // doesn't matter; a missing column makes the DataRow indexer throw ArgumentException,
            // and a value that is present is converted by the shared BaseBusinessLogic helper.
            Id = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            CountType = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldCountType]);
            // Decimal and int columns go through different helpers, so each property's type must
            // match the converter used here; a decimal column read with ConvertToInt would not
            // keep its fraction.
            FreeTimeHour = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFreeTimeHour]);
            FreeTimeMinute = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldFreeTimeMinute]);
            UpLimite = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[FieldUpLimite]);
            FirstHour = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFirstHour]);
            FirstMinute = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldFirstMinute]);
            FirstMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[FieldFirstMoney]);
            SecondHour = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSecondHour]);
            SecondMinute = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldSecondMinute]);
            SecondeMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSecondeMoney]);
            DCMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDCMoney]);
            Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // Both date columns are read with ConvertToDateTime into nullable DateTime properties.
            CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            CountBack = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldCountBack]);
            CountBackMoneyModel = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldCountBackMoneyModel]);
            CountBackMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[FieldCountBackMoney]);
            SecondHourLimit = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldSecondHourLimit]);
            // Returning this lets GetSingle and other callers fill an entity and use it in one
            // expression.
            return this;
        }
        /// <summary>
        /// 获取单体
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        /// <returns>TimeCountPayEntity</returns>
        public TimeCountPayEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column, setting the same 28 properties with
            // the same converters; what happens on a missing column name depends on the reader's
            // own indexer.
            Id = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            CountType = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldCountType]);
            FreeTimeHour = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFreeTimeHour]);
            FreeTimeMinute = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldFreeTimeMinute]);
            UpLimite = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[FieldUpLimite]);
            FirstHour = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFirstHour]);
            FirstMinute = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldFirstMinute]);
            FirstMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[FieldFirstMoney]);
            SecondHour = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSecondHour]);
            SecondMinute = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldSecondMinute]);
            SecondeMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSecondeMoney]);
            DCMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDCMoney]);
            Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Description = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            CountBack = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldCountBack]);
            CountBackMoneyModel = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldCountBackMoneyModel]);
            CountBackMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[FieldCountBackMoney]);
            SecondHourLimit = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldSecondHourLimit]);
            // Returns the instance that was filled, so the DataReader constructor and callers get
            // the same object back.
            return this;
        }
	}
}
