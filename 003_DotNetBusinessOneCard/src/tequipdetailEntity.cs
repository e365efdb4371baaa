/*
 * Holds one row of the tequip_detail table in nullable properties and fills them from ADO.NET
 * results. Column names live in the static Field constants, which both GetFrom overloads use as
 * lookup keys. The constructors that take a DataRow, an IDataReader or a DataTable route to
 * GetFrom or GetSingle, so construction yields a loaded entity. GetSingle reuses the receiver and
 * reads only the first row, while GetList creates a separate entity for each row. Adding a column
 * needs a Field constant, a property with its Column attribute, and a line in both GetFrom
 * overloads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 设备明细实体类:表 tequip_detail 的一行。
    /// </summary>
    [Serializable]
    public class tequipdetailEntity : BaseEntity
    {
        /// <summary>
        /// This is a writable public static, so a change made anywhere applies to all instances.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tequip_detail";

        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// The Field constants are the keys GetFrom passes to the row or reader indexer. They are
        /// not readonly, so reassigning one sends every later read of that property to a different
        /// column.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldParentId = "ParentId";
        [NonSerialized]
        public static string FieldLockerid = "Lockerid";
        [NonSerialized]
        public static string FieldGoodtype = "Goodtype";
        [NonSerialized]
        public static string FieldPostitem = "Postitem";
        [NonSerialized]
        public static string FieldPostitem2 = "Postitem2";
        [NonSerialized]
        public static string FieldRenttype = "Renttype";
        [NonSerialized]
        public static string FieldUnit = "Unit";
        [NonSerialized]
        public static string FieldUnitValue = "UnitValue";
        [NonSerialized]
        public static string FieldCanRentCount = "CanRentCount";
        [NonSerialized]
        public static string FieldRentCount = "RentCount";
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        [NonSerialized]
        public static string FieldBControlDevno = "BControlDevno";
        [NonSerialized]
        public static string FieldStatus = "Status";
        [NonSerialized]
        public static string FieldLockStartTime = "LockStartTime";
        [NonSerialized]
        public static string FieldLenStartTime = "LenStartTime";
        [NonSerialized]
        public static string FieldIsOnlyOne = "IsOnlyOne";
        [NonSerialized]
        public static string FieldRent = "Rent";
        [NonSerialized]
        public static string FieldPrice = "Price";
        [NonSerialized]
        public static string FieldMerchantInfoID = "MerchantInfoID";
        [NonSerialized]
        public static string FieldRentPlanID = "RentPlanID";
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
        /// Both arguments repeat, as literals, the column name held by FieldId. Renaming a column
        /// therefore means editing both the constant and this attribute.
        /// </summary>
        [Column("Id", "Id")]
        public int? Id { get; set; }
        [Column("Code", "Code")]
        public string Code { get; set; }
        [Column("Name", "Name")]
        public string Name { get; set; }
        /// <summary>
        /// ParentId, Lockerid, MerchantInfoID and RentPlanID are integer columns that GetFrom
        /// copies as plain values. No related row is loaded or validated here.
        /// </summary>
        [Column("ParentId", "ParentId")]
        public int? ParentId { get; set; }
        [Column("Lockerid", "Lockerid")]
        public int? Lockerid { get; set; }
        [Column("Goodtype", "Goodtype")]
        public int? Goodtype { get; set; }
        [Column("Postitem", "Postitem")]
        public int? Postitem { get; set; }
        /// <summary>
        /// Postitem is an integer column but Postitem2 is a string column, so GetFrom converts them
        /// differently despite the similar names.
        /// </summary>
        [Column("Postitem2", "Postitem2")]
        public string Postitem2 { get; set; }
        [Column("Renttype", "Renttype")]
        public int? Renttype { get; set; }
        [Column("Unit", "Unit")]
        public string Unit { get; set; }
        /// <summary>
        /// UnitValue, Rent and Price are decimal? columns copied as stored. Nothing in this class
        /// computes one from another.
        /// </summary>
        [Column("UnitValue", "UnitValue")]
        public decimal? UnitValue { get; set; }
        /// <summary>
        /// CanRentCount and RentCount are independent integer columns. GetFrom does not compare
        /// them, so any pair of values loads unchanged, including a RentCount above CanRentCount.
        /// </summary>
        [Column("CanRentCount", "CanRentCount")]
        public int? CanRentCount { get; set; }
        [Column("RentCount", "RentCount")]
        public int? RentCount { get; set; }
        [Column("Cardno", "Cardno")]
        public string Cardno { get; set; }
        [Column("BControlDevno", "BControlDevno")]
        public string BControlDevno { get; set; }
        /// <summary>
        /// Status is a plain integer, and no range is checked here.
        /// </summary>
        [Column("Status", "Status")]
        public int? Status { get; set; }
        /// <summary>
        /// LockStartTime and LenStartTime are nullable times filled through ConvertToDateTime. No
        /// duration is derived from them in this class.
        /// </summary>
        [Column("LockStartTime", "LockStartTime")]
        public DateTime? LockStartTime { get; set; }
        [Column("LenStartTime", "LenStartTime")]
        public DateTime? LenStartTime { get; set; }
        [Column("IsOnlyOne", "IsOnlyOne")]
        public int? IsOnlyOne { get; set; }
        [Column("Rent", "Rent")]
        public decimal? Rent { get; set; }
        [Column("Price", "Price")]
        public decimal? Price { get; set; }
        [Column("MerchantInfoID", "MerchantInfoID")]
        public int? MerchantInfoID { get; set; }
        [Column("RentPlanID", "RentPlanID")]
        public int? RentPlanID { get; set; }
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
        /// Leaves every property null until it is assigned or loaded through GetFrom.
        /// </summary>
        public tequipdetailEntity()
        {
        }

        /// <summary>
        /// Loads the entity during construction. The row's table must contain each column named by
        /// a Field constant, or the DataRow indexer throws ArgumentException.
        /// </summary>
        public tequipdetailEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// The reader must already be on a record, after Read has returned true. Only that current
        /// record is copied.
        /// </summary>
        public tequipdetailEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// If the table is null or has no rows, GetSingle returns null and that result is dropped
        /// here, so the entity keeps all properties null. Call GetSingle directly to tell the cases
        /// apart.
        /// </summary>
        public tequipdetailEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Fills and returns this same instance from the first row only. Extra rows are ignored,
        /// and a later call overwrites every property from the new first row.
        /// </summary>
        public tequipdetailEntity GetSingle(DataTable dataTable)
        {
            // Both checks run before Rows[0] is used, because indexing an empty Rows collection
            // would throw. In that case the receiver is left as it was.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Returns a new list with one new entity per row in table order, leaving the receiver
        /// untouched. An empty table gives an empty list. The table must not be null, because Rows
        /// is read without a guard.
        /// </summary>
        public List<tequipdetailEntity> GetList(DataTable dataTable)
        {
            List<tequipdetailEntity> entities = new List<tequipdetailEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entities.Add(new tequipdetailEntity(dataRow));
            }
            return entities;
        }

        /// <summary>
        /// Copies all thirty-three columns into properties and returns this for chaining. Lookup is
        /// by name, so the query's column order does not matter, but every named column must exist.
        /// </summary>
        public tequipdetailEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            ParentId = BaseBusinessLogic.ConvertToInt(dataRow[FieldParentId]);
            Lockerid = BaseBusinessLogic.ConvertToInt(dataRow[FieldLockerid]);
            Goodtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldGoodtype]);
            Postitem = BaseBusinessLogic.ConvertToInt(dataRow[FieldPostitem]);
            Postitem2 = BaseBusinessLogic.ConvertToString(dataRow[FieldPostitem2]);
            Renttype = BaseBusinessLogic.ConvertToInt(dataRow[FieldRenttype]);
            Unit = BaseBusinessLogic.ConvertToString(dataRow[FieldUnit]);
            UnitValue = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldUnitValue]);
            CanRentCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldCanRentCount]);
            RentCount = BaseBusinessLogic.ConvertToInt(dataRow[FieldRentCount]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            BControlDevno = BaseBusinessLogic.ConvertToString(dataRow[FieldBControlDevno]);
            Status = BaseBusinessLogic.ConvertToInt(dataRow[FieldStatus]);
            LockStartTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLockStartTime]);
            LenStartTime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLenStartTime]);
            // IsOnlyOne is read as an integer rather than a boolean, so whatever integer the
            // column stores is kept.
            IsOnlyOne = BaseBusinessLogic.ConvertToInt(dataRow[FieldIsOnlyOne]);
            Rent = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRent]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMerchantInfoID]);
            RentPlanID = BaseBusinessLogic.ConvertToInt(dataRow[FieldRentPlanID]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            // Each assignment is independent of the others, so reordering these lines changes
            // nothing. What matters is that both overloads cover the same columns.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            return this;
        }

        /// <summary>
        /// Mirrors the DataRow overload column for column against the reader's current record. A
        /// column added to one overload and not the other stays unset for entities built through
        /// the other path.
        /// </summary>
        public tequipdetailEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            ParentId = BaseBusinessLogic.ConvertToInt(dataReader[FieldParentId]);
            Lockerid = BaseBusinessLogic.ConvertToInt(dataReader[FieldLockerid]);
            Goodtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldGoodtype]);
            Postitem = BaseBusinessLogic.ConvertToInt(dataReader[FieldPostitem]);
            Postitem2 = BaseBusinessLogic.ConvertToString(dataReader[FieldPostitem2]);
            Renttype = BaseBusinessLogic.ConvertToInt(dataReader[FieldRenttype]);
            Unit = BaseBusinessLogic.ConvertToString(dataReader[FieldUnit]);
            UnitValue = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldUnitValue]);
            CanRentCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldCanRentCount]);
            RentCount = BaseBusinessLogic.ConvertToInt(dataReader[FieldRentCount]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            BControlDevno = BaseBusinessLogic.ConvertToString(dataReader[FieldBControlDevno]);
            Status = BaseBusinessLogic.ConvertToInt(dataReader[FieldStatus]);
            LockStartTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLockStartTime]);
            LenStartTime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLenStartTime]);
            IsOnlyOne = BaseBusinessLogic.ConvertToInt(dataReader[FieldIsOnlyOne]);
            Rent = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRent]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMerchantInfoID]);
            RentPlanID = BaseBusinessLogic.ConvertToInt(dataReader[FieldRentPlanID]);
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
