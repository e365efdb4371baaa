/*
 * Maps one row of the tRoomUseInBookDetail table onto a serializable object, and turns a DataTable
 * into a list of such objects. The static Field* strings name the columns. Two GetFrom overloads
 * read every column from a DataRow or from the current row of an IDataReader and convert each
 * value to the property's type: string, int?, decimal? or DateTime?. The constructors delegate to
 * GetFrom or GetSingle, and GetList builds one instance per row through the DataRow constructor. A
 * new column therefore needs a field name, a property and a line in both GetFrom bodies.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 客房预订明细：每种房型的预订数量、价格与入住日期
    /// </summary>
    [Serializable]
    public class tRoomUseInBookDetailEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null, ready to be filled by GetFrom or GetSingle or set by hand.
        /// </summary>
        public tRoomUseInBookDetailEntity()
        { }

        /// <summary>
        /// Fills every property from the row at once. The row must carry each column named by the
        /// Field* strings, because the DataRow indexer throws for an unknown column name.
        /// </summary>
        public tRoomUseInBookDetailEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record, so Read() must already have moved the reader onto it.
        /// The reader is neither advanced nor closed here.
        /// </summary>
        public tRoomUseInBookDetailEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// When GetSingle finds a null or empty table it returns null, but a constructor cannot
        /// pass that on. The new instance is then returned with every property still null, so
        /// callers who must detect "no row" should call GetSingle directly.
        /// </summary>
        public tRoomUseInBookDetailEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// 取第一行填充本实例，没有数据时返回null
        /// </summary>
        public tRoomUseInBookDetailEntity GetSingle(DataTable dataTable)
        {
            // Null is tested before Rows, so a null table returns null rather than throwing. Only
            // row 0 is used: a table with two rows fills this instance from the first row and
            // ignores the second.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            // Returns the instance it filled, which makes new
            // tRoomUseInBookDetailEntity().GetSingle(table) a one-line read that gives null on no
            // data.
            return this;
        }

        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "tRoomUseInBookDetail";

        /// <summary>
        /// 主键是否为自动增长类型
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// Public static fields rather than constants. All instances share them, and reassigning
        /// one changes the column that both GetFrom overloads read.
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        [NonSerialized]
        public static string FieldName = "Name";

        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// The new modifier makes this name hide any same-named static inherited from BaseEntity
        /// when it is reached through this class.
        /// </summary>
        [NonSerialized]
        public new static string FieldCreateOn = "CreateOn";

        [NonSerialized]
        public new static string FieldCreateUserId = "CreateUserId";

        [NonSerialized]
        public new static string FieldCreateBy = "CreateBy";

        [NonSerialized]
        public new static string FieldModifiedOn = "ModifiedOn";

        [NonSerialized]
        public new static string FieldModifiedUserId = "ModifiedUserId";

        [NonSerialized]
        public new static string FieldModifiedBy = "ModifiedBy";

        [NonSerialized]
        public static string FieldId = "Id";

        [NonSerialized]
        public static string FieldBackCount = "BackCount";

        [NonSerialized]
        public static string FieldBackMoney = "BackMoney";

        [NonSerialized]
        public static string FieldBeginLenDate = "BeginLenDate";

        [NonSerialized]
        public static string FieldBookCount = "BookCount";

        [NonSerialized]
        public static string FieldBookMoney = "BookMoney";

        [NonSerialized]
        public static string FieldDays = "Days";

        [NonSerialized]
        public static string FieldDefaultPrice = "DefaultPrice";

        [NonSerialized]
        public static string FieldEndDate = "EndDate";

        [NonSerialized]
        public static string FieldLoginDate = "LoginDate";

        [NonSerialized]
        public static string FieldLowPrice = "LowPrice";

        [NonSerialized]
        public static string FieldOnlineDetailID = "OnlineDetailID";

        [NonSerialized]
        public static string FieldOperateID = "OperateID";

        [NonSerialized]
        public static string FieldOrderID = "OrderID";

        [NonSerialized]
        public static string FieldPrice = "Price";

        [NonSerialized]
        public static string FieldRoomTypeID = "RoomTypeID";

        [NonSerialized]
        public static string FieldState = "State";

        [NonSerialized]
        public static string FieldTRoomUseInMainID = "TRoomUseInMainID";

        public string Code { get; set; }

        public string Name { get; set; }

        public int? SortCode { get; set; }

        public int? Enabled { get; set; }

        public int? DeletionStateCode { get; set; }

        public string Description { get; set; }

        public DateTime? CreateOn { get; set; }

        public string CreateUserId { get; set; }

        public string CreateBy { get; set; }

        public DateTime? ModifiedOn { get; set; }

        public string ModifiedUserId { get; set; }

        public string ModifiedBy { get; set; }

        /// <summary>
        /// The key is held as a string and read through ConvertToString, in contrast to an integer
        /// identity key.
        /// </summary>
        public string Id { get; set; }

        public int? BackCount { get; set; }

        /// <summary>
        /// Money amounts such as BackMoney, BookMoney, DefaultPrice, LowPrice and Price are
        /// decimal?, and GetFrom fills them through ConvertToDecimal.
        /// </summary>
        public decimal? BackMoney { get; set; }

        public DateTime? BeginLenDate { get; set; }

        public int? BookCount { get; set; }

        public decimal? BookMoney { get; set; }

        public int? Days { get; set; }

        public decimal? DefaultPrice { get; set; }

        public DateTime? EndDate { get; set; }

        public DateTime? LoginDate { get; set; }

        public decimal? LowPrice { get; set; }

        public string OnlineDetailID { get; set; }

        public string OperateID { get; set; }

        public string OrderID { get; set; }

        public decimal? Price { get; set; }

        public string RoomTypeID { get; set; }

        public int? State { get; set; }

        public string TRoomUseInMainID { get; set; }

        /// <summary>
        /// Assigns all thirty properties from the row's columns of the same names. Lookup is by
        /// name, so column order in the row does not matter, but each column must exist. Returns
        /// this so calls can be chained.
        /// </summary>
        public tRoomUseInBookDetailEntity GetFrom(DataRow dataRow)
        {
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            BackCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldBackCount]);
            // Decimal columns go through ConvertToDecimal. Counts and state go through
            // ConvertToInt, dates through ConvertToDateTime, and the ID columns are kept as text
            // through ConvertToString.
            BackMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBackMoney]);
            BeginLenDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBeginLenDate]);
            BookCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldBookCount]);
            BookMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBookMoney]);
            Days = BaseBusinessLogic.ConvertToInt(dataRow[FieldDays]);
            DefaultPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDefaultPrice]);
            EndDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldEndDate]);
            LoginDate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLoginDate]);
            LowPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLowPrice]);
            OnlineDetailID = BaseBusinessLogic.ConvertToString(dataRow[FieldOnlineDetailID]);
            OperateID = BaseBusinessLogic.ConvertToString(dataRow[FieldOperateID]);
            OrderID = BaseBusinessLogic.ConvertToString(dataRow[FieldOrderID]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            RoomTypeID = BaseBusinessLogic.ConvertToString(dataRow[FieldRoomTypeID]);
            State = BaseBusinessLogic.ConvertToInt(dataRow[FieldState]);
            TRoomUseInMainID = BaseBusinessLogic.ConvertToString(dataRow[FieldTRoomUseInMainID]);
            return this;
        }

        /// <summary>
        /// The same mapping as the DataRow overload, line for line, read from the reader's current
        /// record. Both bodies must be changed together when a column is added or renamed.
        /// </summary>
        public tRoomUseInBookDetailEntity GetFrom(IDataReader dataReader)
        {
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            BackCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldBackCount]);
            BackMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBackMoney]);
            BeginLenDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBeginLenDate]);
            BookCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldBookCount]);
            BookMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBookMoney]);
            Days = BaseBusinessLogic.ConvertToInt(dataReader[FieldDays]);
            DefaultPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDefaultPrice]);
            EndDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldEndDate]);
            LoginDate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLoginDate]);
            LowPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLowPrice]);
            OnlineDetailID = BaseBusinessLogic.ConvertToString(dataReader[FieldOnlineDetailID]);
            OperateID = BaseBusinessLogic.ConvertToString(dataReader[FieldOperateID]);
            OrderID = BaseBusinessLogic.ConvertToString(dataReader[FieldOrderID]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            RoomTypeID = BaseBusinessLogic.ConvertToString(dataReader[FieldRoomTypeID]);
            State = BaseBusinessLogic.ConvertToInt(dataReader[FieldState]);
            TRoomUseInMainID = BaseBusinessLogic.ConvertToString(dataReader[FieldTRoomUseInMainID]);
            return this;
        }

        /// <summary>
        /// Does not touch this instance. Each row becomes a new entity through the DataRow
        /// constructor, in row order. An empty table gives an empty list; a null table throws
        /// NullReferenceException at dataTable.Rows.
        /// </summary>
        public List<tRoomUseInBookDetailEntity> GetList(DataTable dataTable)
        {
            List<tRoomUseInBookDetailEntity> list = new List<tRoomUseInBookDetailEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                list.Add(new tRoomUseInBookDetailEntity(dataRow));
            }
            return list;
        }
    }
}
