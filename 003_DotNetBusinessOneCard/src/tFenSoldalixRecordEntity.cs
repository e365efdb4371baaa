/*
 * Represents one row of tFenSoldalixRecord as a serializable object. Its properties are nullable,
 * with decimal? for the money and rate columns and string for Id and MerchantID. Both GetFrom
 * overloads read the same Field-named columns, from a DataRow or from the current IDataReader
 * record, and pass each value through the BaseBusinessLogic converter that matches the property's
 * declared type. The DataRow, IDataReader and DataTable constructors lead into GetFrom, the last
 * through GetSingle, which maps only the first row. GetList creates a separate entity per row and
 * leaves its own instance unchanged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 分账记录实体类:表 tFenSoldalixRecord 的一行。
    /// </summary>
    [Serializable]
    public class tFenSoldalixRecordEntity : BaseEntity
    {
        /// <summary>
        /// Table name for this entity, kept static so it is available without constructing a
        /// record.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tFenSoldalixRecord";

        /// <summary>
        /// False here, and Id is a string read with ConvertToString; tFaceFingerInfoEntity and
        /// tMobileBillDetailEntity pair true with an int? Id read through ConvertToInt.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;

        #region 字段名
        /// <summary>
        /// Indexer keys for both GetFrom overloads. A name lookup throws when the column is absent,
        /// so the row or reader must carry every one of these columns. The Column attributes below
        /// repeat the literal names rather than referencing these fields, so renaming a column
        /// means editing both the constant and the attribute.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCardNo = "CardNo";
        [NonSerialized]
        public static string FieldKIndNO = "KIndNO";
        [NonSerialized]
        public static string FieldOperType = "OperType";
        [NonSerialized]
        public static string FieldActMoney = "ActMoney";
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [NonSerialized]
        public static string FieldOperTime = "OperTime";
        [NonSerialized]
        public static string FieldSaleMoney = "SaleMoney";
        [NonSerialized]
        public static string FieldOperModel = "OperModel";
        [NonSerialized]
        public static string FieldOperRate = "OperRate";
        [NonSerialized]
        public static string FieldActTime = "ActTime";
        [NonSerialized]
        public static string FieldFinishBillNo = "FinishBillNo";
        [NonSerialized]
        public static string FieldFinishTime = "FinishTime";
        [NonSerialized]
        public static string FieldFinishCountID = "FinishCountID";
        [NonSerialized]
        public static string FieldMerchantID = "MerchantID";
        [NonSerialized]
        public static string FieldLeftMoney = "LeftMoney";
        [NonSerialized]
        public static string FieldPreMoney = "PreMoney";
        [NonSerialized]
        public static string FieldSplitOper = "SplitOper";
        [NonSerialized]
        public static string FieldShopType = "ShopType";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion

        #region 属性
        /// <summary>
        /// Id is a string and is read with ConvertToString, so this class applies no numeric
        /// conversion to the key.
        /// </summary>
        [Column("Id", "Id")]
        public string Id { get; set; }
        [Column("Code", "Code")]
        public string Code { get; set; }
        [Column("Name", "Name")]
        public string Name { get; set; }
        [Column("CardNo", "CardNo")]
        public string CardNo { get; set; }
        [Column("KIndNO", "KIndNO")]
        public int? KIndNO { get; set; }
        [Column("OperType", "OperType")]
        public int? OperType { get; set; }
        /// <summary>
        /// ActMoney, SaleMoney, OperRate, LeftMoney and PreMoney are decimal? and read with
        /// ConvertToDecimal; decimal holds base-10 amounts such as 0.1 exactly, where double would
        /// round them.
        /// </summary>
        [Column("ActMoney", "ActMoney")]
        public decimal? ActMoney { get; set; }
        [Column("Orderno", "Orderno")]
        public int? Orderno { get; set; }
        /// <summary>
        /// OperTime, ActTime and FinishTime are DateTime? like the audit timestamps, and all of
        /// them go through ConvertToDateTime.
        /// </summary>
        [Column("OperTime", "OperTime")]
        public DateTime? OperTime { get; set; }
        [Column("SaleMoney", "SaleMoney")]
        public decimal? SaleMoney { get; set; }
        [Column("OperModel", "OperModel")]
        public string OperModel { get; set; }
        [Column("OperRate", "OperRate")]
        public decimal? OperRate { get; set; }
        [Column("ActTime", "ActTime")]
        public DateTime? ActTime { get; set; }
        [Column("FinishBillNo", "FinishBillNo")]
        public int? FinishBillNo { get; set; }
        [Column("FinishTime", "FinishTime")]
        public DateTime? FinishTime { get; set; }
        [Column("FinishCountID", "FinishCountID")]
        public int? FinishCountID { get; set; }
        /// <summary>
        /// MerchantID is a string while FinishCountID, FinishBillNo and Orderno are int?, so the
        /// converter in each GetFrom overload must follow whichever type is declared here, or the
        /// assignment will not compile.
        /// </summary>
        [Column("MerchantID", "MerchantID")]
        public string MerchantID { get; set; }
        [Column("LeftMoney", "LeftMoney")]
        public decimal? LeftMoney { get; set; }
        [Column("PreMoney", "PreMoney")]
        public decimal? PreMoney { get; set; }
        [Column("SplitOper", "SplitOper")]
        public int? SplitOper { get; set; }
        [Column("ShopType", "ShopType")]
        public int? ShopType { get; set; }
        [Column("SortCode", "SortCode")]
        public int? SortCode { get; set; }
        [Column("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }
        [Column("Enabled", "Enabled")]
        public int? Enabled { get; set; }
        [Column("Description", "Description")]
        public string Description { get; set; }
        [Column("CreateOn", "CreateOn")]
        public DateTime? CreateOn { get; set; }
        [Column("CreateUserId", "CreateUserId")]
        public string CreateUserId { get; set; }
        [Column("CreateBy", "CreateBy")]
        public string CreateBy { get; set; }
        [Column("ModifiedOn", "ModifiedOn")]
        public DateTime? ModifiedOn { get; set; }
        [Column("ModifiedUserId", "ModifiedUserId")]
        public string ModifiedUserId { get; set; }
        [Column("ModifiedBy", "ModifiedBy")]
        public string ModifiedBy { get; set; }
        #endregion

        /// <summary>
        /// Leaves every property null, for callers that fill the record themselves.
        /// </summary>
        public tFenSoldalixRecordEntity()
        {
        }

        /// <summary>
        /// Populates the new record from one DataRow; GetList uses this constructor for each row.
        /// </summary>
        public tFenSoldalixRecordEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the record the reader is positioned on, so Read() must have returned true
        /// beforehand; the reader's position and open state are left as they were.
        /// </summary>
        public tFenSoldalixRecordEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Takes only the first row. If the table is null or has no rows, GetSingle returns null,
        /// but the constructor still yields an object, and every property of it is null.
        /// </summary>
        public tFenSoldalixRecordEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Maps the first row into this instance and returns this, or returns null for a null or
        /// empty table; a 5-row table maps row 0 and skips the remaining 4.
        /// </summary>
        public tFenSoldalixRecordEntity GetSingle(DataTable dataTable)
        {
            // Tested before Rows[0] is indexed, since that index throws on an empty table;
            // returning here does not clear any values the instance already had.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Each row becomes a new entity through the DataRow constructor, so the calling instance
        /// is neither read nor modified. Zero rows give an empty list, and a null table throws when
        /// its Rows property is accessed.
        /// </summary>
        public List<tFenSoldalixRecordEntity> GetList(DataTable dataTable)
        {
            List<tFenSoldalixRecordEntity> entities = new List<tFenSoldalixRecordEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // List order matches row order in the table.
                entities.Add(new tFenSoldalixRecordEntity(dataRow));
            }
            return entities;
        }

        /// <summary>
        /// Overwrites all properties from the row and returns this for chaining. Converters follow
        /// declared types: string uses ConvertToString, int? uses ConvertToInt, decimal? uses
        /// ConvertToDecimal and DateTime? uses ConvertToDateTime. A type change on any property
        /// needs the matching converter change here and in the IDataReader overload.
        /// </summary>
        public tFenSoldalixRecordEntity GetFrom(DataRow dataRow)
        {
            // Assignments happen in order, so a missing column makes the DataRow indexer throw at
            // that name; earlier properties are already replaced and later ones keep their prior
            // values.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            CardNo = BaseBusinessLogic.ConvertToString(dataRow[FieldCardNo]);
            KIndNO = BaseBusinessLogic.ConvertToInt(dataRow[FieldKIndNO]);
            OperType = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperType]);
            ActMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldActMoney]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            OperTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldOperTime]);
            SaleMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSaleMoney]);
            OperModel = BaseBusinessLogic.ConvertToString(dataRow[FieldOperModel]);
            OperRate = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldOperRate]);
            ActTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldActTime]);
            FinishBillNo = BaseBusinessLogic.ConvertToInt(dataRow[FieldFinishBillNo]);
            FinishTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldFinishTime]);
            FinishCountID = BaseBusinessLogic.ConvertToInt(dataRow[FieldFinishCountID]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataRow[FieldMerchantID]);
            LeftMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldLeftMoney]);
            PreMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPreMoney]);
            SplitOper = BaseBusinessLogic.ConvertToInt(dataRow[FieldSplitOper]);
            ShopType = BaseBusinessLogic.ConvertToInt(dataRow[FieldShopType]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            return this;
        }

        /// <summary>
        /// Same mapping as the DataRow overload, taken from the reader's current record by column
        /// name; both overloads must list the same properties with the same converters.
        /// </summary>
        public tFenSoldalixRecordEntity GetFrom(IDataReader dataReader)
        {
            // The name indexer on the reader throws for a column the query did not return, so the
            // query must select every Field column.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            CardNo = BaseBusinessLogic.ConvertToString(dataReader[FieldCardNo]);
            KIndNO = BaseBusinessLogic.ConvertToInt(dataReader[FieldKIndNO]);
            OperType = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperType]);
            ActMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldActMoney]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            OperTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldOperTime]);
            SaleMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSaleMoney]);
            OperModel = BaseBusinessLogic.ConvertToString(dataReader[FieldOperModel]);
            OperRate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldOperRate]);
            ActTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldActTime]);
            FinishBillNo = BaseBusinessLogic.ConvertToInt(dataReader[FieldFinishBillNo]);
            FinishTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldFinishTime]);
            FinishCountID = BaseBusinessLogic.ConvertToInt(dataReader[FieldFinishCountID]);
            MerchantID = BaseBusinessLogic.ConvertToString(dataReader[FieldMerchantID]);
            LeftMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldLeftMoney]);
            PreMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPreMoney]);
            SplitOper = BaseBusinessLogic.ConvertToInt(dataReader[FieldSplitOper]);
            ShopType = BaseBusinessLogic.ConvertToInt(dataReader[FieldShopType]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            return this;
        }
    }
}
