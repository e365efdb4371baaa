/*
 * Holds one row of the table named by TableName as a plain object and copies database values into
 * it. Each of the 26 columns has a private field, a public property tagged with ColumnAttribute
 * (column name plus a label), and a static Field constant holding the same column name. The two
 * GetFrom overloads read every column through those constants, either from a DataRow or from the
 * current record of an IDataReader, converting each value with a BaseBusinessLogic helper.
 * GetSingle fills the instance from the first row of a DataTable, and GetList makes one new entity
 * per row. The three parameterized constructors only forward to these readers.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tRentBackRecordDetail（）
    /// </summary>
    [Serializable]
    public class tRentBackRecordDetailEntity : BaseEntity
    {
        /// <summary>
        /// tRentBackRecordDetail
        /// </summary>
        public tRentBackRecordDetailEntity()
        {}
        #region Model
        /// <summary>
        /// Backing fields, one per column. Nothing here gives them defaults or validates them, so a
        /// freshly built entity has every member null until a setter or GetFrom runs.
        /// </summary>
        private string id;
        private string code;
        private string name;
        /// <summary>
        /// Numeric and date members are nullable (int?, DateTime?, decimal?) so an entity can hold
        /// no value for them. Whether a DBNull column becomes null is decided by the
        /// BaseBusinessLogic converters called in GetFrom, not here.
        /// </summary>
        private int? sortCode;
        private int? deletionStateCode;
        private string orderno;
        private string mainID;
        private string detailID;
        private string kindNo;
        private string merchantID;
        private DateTime? loginDate;
        private DateTime? backDate;
        private int? backCount;
        /// <summary>
        /// decimal keeps amounts in base ten, so a value such as 0.1 is stored exactly instead of
        /// being rounded the way a double would round it.
        /// </summary>
        private decimal? rentMoney;
        private decimal? yj;
        private string rentMsg;
        private decimal? allMoney;
        private string des;
        private int? enabled;
        private string description;
        private string createBy;
        private DateTime? createOn;
        private string createUserId;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        /// <summary>
        /// The first ColumnAttribute argument repeats the string held in FieldId. Keep both equal
        /// when renaming, because GetFrom reads the row through FieldId and not through this
        /// attribute.
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public string Id
        {
            set
            {
                // Plain assignment with no checks, so any string, including null or empty, is
                // accepted as the key.
                id = value;
            }
            get
            {
                return id;
            }
        }
        [ColumnAttribute("Code", "Code")]
        public string Code
        {
            set
            {
                code = value;
            }
            get
            {
                return code;
            }
        }
        [ColumnAttribute("Name", "name")]
        public string Name
        {
            set
            {
                name = value;
            }
            get
            {
                return name;
            }
        }
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            set
            {
                sortCode = value;
            }
            get
            {
                return sortCode;
            }
        }
        /// <summary>
        /// Plain int? with no range check. GetFrom copies whatever integer the column holds, and
        /// nothing in this class filters rows by this value.
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            set
            {
                deletionStateCode = value;
            }
            get
            {
                return deletionStateCode;
            }
        }
        [ColumnAttribute("Orderno", "售单单号")]
        public string Orderno
        {
            set
            {
                orderno = value;
            }
            get
            {
                return orderno;
            }
        }
        /// <summary>
        /// MainID, DetailID and KindNo are held as bare strings. No lookup confirms that they refer
        /// to existing rows elsewhere.
        /// </summary>
        [ColumnAttribute("MainID", "主表ID")]
        public string MainID
        {
            set
            {
                mainID = value;
            }
            get
            {
                return mainID;
            }
        }
        [ColumnAttribute("DetailID", "租赁明细ID")]
        public string DetailID
        {
            set
            {
                detailID = value;
            }
            get
            {
                return detailID;
            }
        }
        [ColumnAttribute("KindNo", "租赁物品ID")]
        public string KindNo
        {
            set
            {
                kindNo = value;
            }
            get
            {
                return kindNo;
            }
        }
        [ColumnAttribute("MerchantID", "所属门店")]
        public string MerchantID
        {
            set
            {
                merchantID = value;
            }
            get
            {
                return merchantID;
            }
        }
        /// <summary>
        /// LoginDate and BackDate are independent nullable values. No setter compares one with the
        /// other, so whatever order the database holds comes through unchanged.
        /// </summary>
        [ColumnAttribute("LoginDate", "租赁日期")]
        public DateTime? LoginDate
        {
            set
            {
                loginDate = value;
            }
            get
            {
                return loginDate;
            }
        }
        [ColumnAttribute("BackDate", "退租日期")]
        public DateTime? BackDate
        {
            set
            {
                backDate = value;
            }
            get
            {
                return backDate;
            }
        }
        /// <summary>
        /// No sign or range check, so a zero or negative count is kept exactly as read.
        /// </summary>
        [ColumnAttribute("BackCount", "退数量")]
        public int? BackCount
        {
            set
            {
                backCount = value;
            }
            get
            {
                return backCount;
            }
        }
        [ColumnAttribute("RentMoney", "租赁单价")]
        public decimal? RentMoney
        {
            set
            {
                rentMoney = value;
            }
            get
            {
                return rentMoney;
            }
        }
        [ColumnAttribute("YJ", "押金单价")]
        public decimal? YJ
        {
            set
            {
                yj = value;
            }
            get
            {
                return yj;
            }
        }
        [ColumnAttribute("RentMsg", "租金明细")]
        public string RentMsg
        {
            set
            {
                rentMsg = value;
            }
            get
            {
                return rentMsg;
            }
        }
        /// <summary>
        /// Stored as read, not computed. Nothing here derives it from BackCount, RentMoney or YJ: a
        /// count of 2 and a price of 5 do not make this 10 unless the row already says 10.
        /// </summary>
        [ColumnAttribute("AllMoney", "入账金额")]
        public decimal? AllMoney
        {
            set
            {
                allMoney = value;
            }
            get
            {
                return allMoney;
            }
        }
        [ColumnAttribute("Des", "备注说明")]
        public string Des
        {
            set
            {
                des = value;
            }
            get
            {
                return des;
            }
        }
        /// <summary>
        /// An int? rather than a bool, so any integer or null passes through. This class gives no
        /// meaning to particular values.
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            set
            {
                enabled = value;
            }
            get
            {
                return enabled;
            }
        }
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            set
            {
                description = value;
            }
            get
            {
                return description;
            }
        }
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            set
            {
                createBy = value;
            }
            get
            {
                return createBy;
            }
        }
        /// <summary>
        /// CreateOn and ModifiedOn are set only by callers or by GetFrom. The class never stamps
        /// the current time itself, and the same holds for the user fields beside them.
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            set
            {
                createOn = value;
            }
            get
            {
                return createOn;
            }
        }
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            set
            {
                createUserId = value;
            }
            get
            {
                return createUserId;
            }
        }
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            set
            {
                modifiedOn = value;
            }
            get
            {
                return modifiedOn;
            }
        }
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            set
            {
                modifiedUserId = value;
            }
            get
            {
                return modifiedUserId;
            }
        }
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            set
            {
                modifiedBy = value;
            }
            get
            {
                return modifiedBy;
            }
        }
        #endregion

        #region  
        /// <summary>
        /// These members are public static and not readonly, so assigning TableName or any Field
        /// constant at run time changes it for every instance. GetFrom reads the constants on each
        /// call, so such a change redirects later column lookups.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tRentBackRecordDetail";
        /// <summary>
        /// A shared flag, set to false here. Like the names around it, it is static and writable,
        /// so changing it affects every instance at once.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        /// <summary>
        /// Each Field constant is the exact column name used as the indexer key in GetFrom. The
        /// DataRow indexer throws ArgumentException for a name the table lacks, so all 26 columns
        /// must be present in any row passed in.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [NonSerialized]
        public static string FieldMainID = "MainID";
        [NonSerialized]
        public static string FieldDetailID = "DetailID";
        [NonSerialized]
        public static string FieldKindNo = "KindNo";
        [NonSerialized]
        public static string FieldMerchantID = "MerchantID";
        [NonSerialized]
        public static string FieldLoginDate = "LoginDate";
        [NonSerialized]
        public static string FieldBackDate = "BackDate";
        [NonSerialized]
        public static string FieldBackCount = "BackCount";
        [NonSerialized]
        public static string FieldRentMoney = "RentMoney";
        [NonSerialized]
        public static string FieldYJ = "YJ";
        [NonSerialized]
        public static string FieldRentMsg = "RentMsg";
        [NonSerialized]
        public static string FieldAllMoney = "AllMoney";
        [NonSerialized]
        public static string FieldDes = "Des";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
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
        #endregion

        /// <summary>
        /// Fills every property from the row through GetFrom(DataRow), so the row must carry all 26
        /// columns.
        /// </summary>
        public tRentBackRecordDetailEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }
        /// <summary>
        /// Reads the reader's current record without calling Read, so the caller must already have
        /// advanced the reader onto a row.
        /// </summary>
        public tRentBackRecordDetailEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// Forwards to GetSingle and discards its result. A null or empty table therefore leaves
        /// this new instance with every member null; the caller does not get null back.
        /// </summary>
        public tRentBackRecordDetailEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Returns null, not this, when the table is null or has no rows. Otherwise it overwrites
        /// this instance from the first row and returns it.
        /// </summary>
        public tRentBackRecordDetailEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // The loop breaks at once, so only Rows[0] is read. A table of three rows fills
                // the entity from the first row and ignores the other two.
                foreach (DataRow item in dataTable.Rows)
                {
                    this.GetFrom(item);
                    break;
                }
                return this;
            }
        }

        /// <summary>
        /// Builds a new entity for each row in table order, so the list count equals
        /// dataTable.Rows.Count and an empty table gives an empty list. There is no null check, so
        /// a null table throws when Rows is read. The instance this is called on is never changed.
        /// </summary>
        public System.Collections.Generic.List<tRentBackRecordDetailEntity> GetList(DataTable dataTable)
        {
            System.Collections.Generic.List<tRentBackRecordDetailEntity> entityList = new System.Collections.Generic.List<tRentBackRecordDetailEntity>();
            foreach (DataRow item in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor, so every row needs all 26
                // columns. One missing column throws and no list is returned.
                tRentBackRecordDetailEntity entity = new tRentBackRecordDetailEntity(item);
                entityList.Add(entity);
            }
            return entityList;
        }

        /// <summary>
        /// Assigns all 26 properties in declaration order and returns this, so a call can be
        /// chained or used as an expression. Every earlier value is overwritten; nothing is merged.
        /// </summary>
        public tRentBackRecordDetailEntity GetFrom(DataRow dataRow)
        {
            // Each column is looked up by name, so column order in the row does not matter.
            // Strings, ints, dates and decimals each go through the matching BaseBusinessLogic
            // converter.
            this.Id = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldName]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tRentBackRecordDetailEntity.FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tRentBackRecordDetailEntity.FieldDeletionStateCode]);
            this.Orderno = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldOrderno]);
            this.MainID = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldMainID]);
            this.DetailID = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldDetailID]);
            this.KindNo = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldKindNo]);
            this.MerchantID = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldMerchantID]);
            // Dates use ConvertToDateTime; the result is stored without any comparison to other
            // dates.
            this.LoginDate = BaseBusinessLogic.ConvertToDateTime(dataRow[tRentBackRecordDetailEntity.FieldLoginDate]);
            this.BackDate = BaseBusinessLogic.ConvertToDateTime(dataRow[tRentBackRecordDetailEntity.FieldBackDate]);
            this.BackCount = BaseBusinessLogic.ConvertToInt(dataRow[tRentBackRecordDetailEntity.FieldBackCount]);
            // Money columns use ConvertToDecimal, so their values keep decimal precision end to
            // end.
            this.RentMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tRentBackRecordDetailEntity.FieldRentMoney]);
            this.YJ = BaseBusinessLogic.ConvertToDecimal(dataRow[tRentBackRecordDetailEntity.FieldYJ]);
            this.RentMsg = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldRentMsg]);
            this.AllMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tRentBackRecordDetailEntity.FieldAllMoney]);
            this.Des = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldDes]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tRentBackRecordDetailEntity.FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldDescription]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tRentBackRecordDetailEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldCreateUserId]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tRentBackRecordDetailEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tRentBackRecordDetailEntity.FieldModifiedBy]);
            return this;
        }

        /// <summary>
        /// Same mapping as the DataRow overload, applied to the reader's current record. The reader
        /// must already be positioned on a record, because this method neither calls Read nor
        /// checks whether a row exists.
        /// </summary>
        public tRentBackRecordDetailEntity GetFrom(IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldName]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tRentBackRecordDetailEntity.FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tRentBackRecordDetailEntity.FieldDeletionStateCode]);
            this.Orderno = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldOrderno]);
            this.MainID = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldMainID]);
            this.DetailID = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldDetailID]);
            this.KindNo = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldKindNo]);
            this.MerchantID = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldMerchantID]);
            this.LoginDate = BaseBusinessLogic.ConvertToDateTime(dataReader[tRentBackRecordDetailEntity.FieldLoginDate]);
            this.BackDate = BaseBusinessLogic.ConvertToDateTime(dataReader[tRentBackRecordDetailEntity.FieldBackDate]);
            this.BackCount = BaseBusinessLogic.ConvertToInt(dataReader[tRentBackRecordDetailEntity.FieldBackCount]);
            this.RentMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tRentBackRecordDetailEntity.FieldRentMoney]);
            this.YJ = BaseBusinessLogic.ConvertToDecimal(dataReader[tRentBackRecordDetailEntity.FieldYJ]);
            this.RentMsg = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldRentMsg]);
            this.AllMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tRentBackRecordDetailEntity.FieldAllMoney]);
            this.Des = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldDes]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tRentBackRecordDetailEntity.FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldDescription]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tRentBackRecordDetailEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldCreateUserId]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tRentBackRecordDetailEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tRentBackRecordDetailEntity.FieldModifiedBy]);
            // Returns this, matching the DataRow overload, so constructors and chained calls
            // behave the same whichever source is used.
            return this;
        }
    }
}
