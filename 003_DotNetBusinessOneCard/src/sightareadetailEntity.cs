/*
 * Maps one sightarea_detail row between ADO.NET data and a typed object. Each column has a static
 * name constant paired with a nullable property. The two GetFrom overloads read every column by
 * those constants, from either a DataRow or an IDataReader, and convert each value through
 * BaseBusinessLogic. The constructors, GetSingle and GetList all pass through GetFrom. GetFrom and
 * GetSingle fill the current instance and return it, while GetList builds a fresh entity for each
 * row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// One row of the sightarea_detail table (written from the fields its manager and services use).
    /// </summary>
    [Serializable]
    public class sightareadetailEntity : BaseEntity
    {
        /// <summary>
        /// Reads nothing from a data source, so every property starts as null.
        /// </summary>
        public sightareadetailEntity()
        {
        }

        /// <summary>
        /// Delegates to GetFrom(DataRow), so the row must carry every column that the Field
        /// constants name.
        /// </summary>
        public sightareadetailEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Fills from the reader's current row without advancing it, so the caller must already
        /// have called Read and got true.
        /// </summary>
        public sightareadetailEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// A constructor cannot return null, so a null or empty table leaves this object with every
        /// property null instead of signalling that nothing was found; call GetSingle directly when
        /// that case must be detected.
        /// </summary>
        public sightareadetailEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Reads only the first row and ignores any others. For a table with three rows, the entity
        /// takes the values of Rows[0] and the other two are dropped.
        /// </summary>
        public sightareadetailEntity GetSingle(DataTable dataTable)
        {
            // A null or empty table returns null and leaves the instance untouched, so callers
            // should test the returned value rather than the object they called it on.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Overwrites every property, so values left from an earlier fill of this instance do
            // not survive.
            this.GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Builds a new entity for each row and never changes this instance, so it can be called on
        /// any instance, including an empty one. Unlike GetSingle it has no null check: the table
        /// must be non-null, while an empty table yields an empty list.
        /// </summary>
        public List<sightareadetailEntity> GetList(DataTable dataTable)
        {
            List<sightareadetailEntity> items = new List<sightareadetailEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor, so each list item is a separate
                // object filled by GetFrom.
                items.Add(new sightareadetailEntity(dataRow));
            }
            return items;
        }

        /// <summary>
        /// Overwrites all 32 properties of this instance from the named columns and returns this
        /// for chaining. Because lookup is by column name, the column order in the source query
        /// does not matter, but a missing column makes the DataRow indexer throw, so every query
        /// feeding this method must select all of them.
        /// </summary>
        public sightareadetailEntity GetFrom(DataRow dataRow)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            // Creation and modification times go into DateTime? properties through
            // ConvertToDateTime, while the user ids and names beside them stay strings.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ParentID = BaseBusinessLogic.ConvertToInt(dataRow[FieldParentID]);
            this.PosItem = BaseBusinessLogic.ConvertToInt(dataRow[FieldPosItem]);
            // Rebate, Price and Sale_TC are read as decimal rather than int or double, so
            // fractional values keep their exact decimal digits.
            this.Rebate = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRebate]);
            this.Allowtimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowtimes]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            // Enabled and DeletionStateCode are read as int, not bool, so code testing them
            // compares numbers.
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.NInOne = BaseBusinessLogic.ConvertToInt(dataRow[FieldNInOne]);
            this.CheckTicketType = BaseBusinessLogic.ConvertToString(dataRow[FieldCheckTicketType]);
            this.PassType = BaseBusinessLogic.ConvertToString(dataRow[FieldPassType]);
            this.Sightarea_ZuHeID = BaseBusinessLogic.ConvertToInt(dataRow[FieldSightarea_ZuHeID]);
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            this.AllowTimesType = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowTimesType]);
            this.FtType = BaseBusinessLogic.ConvertToInt(dataRow[FieldFtType]);
            this.EquipmentID = BaseBusinessLogic.ConvertToInt(dataRow[FieldEquipmentID]);
            this.Kind_No = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_No]);
            this.Sale_TC = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSale_TC]);
            this.Usetype = BaseBusinessLogic.ConvertToString(dataRow[FieldUsetype]);
            // The check-ticket begin and end values are kept as strings, not DateTime; this class
            // does no parsing, so any time comparison must parse them first.
            this.CheckTicketTimeBegin = BaseBusinessLogic.ConvertToString(dataRow[FieldCheckTicketTimeBegin]);
            this.CheckTicketTimeEnd = BaseBusinessLogic.ConvertToString(dataRow[FieldCheckTicketTimeEnd]);
            this.UseIdRule = BaseBusinessLogic.ConvertToString(dataRow[FieldUseIdRule]);
            this.PreCondtion = BaseBusinessLogic.ConvertToInt(dataRow[FieldPreCondtion]);
            return this;
        }

        /// <summary>
        /// Mirrors GetFrom(DataRow) column for column. When a column is added, both overloads and
        /// the constant and property pair must change together, or entities filled from a reader
        /// will differ from those filled from a table.
        /// </summary>
        public sightareadetailEntity GetFrom(IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ParentID = BaseBusinessLogic.ConvertToInt(dataReader[FieldParentID]);
            this.PosItem = BaseBusinessLogic.ConvertToInt(dataReader[FieldPosItem]);
            this.Rebate = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRebate]);
            this.Allowtimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowtimes]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.NInOne = BaseBusinessLogic.ConvertToInt(dataReader[FieldNInOne]);
            this.CheckTicketType = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckTicketType]);
            this.PassType = BaseBusinessLogic.ConvertToString(dataReader[FieldPassType]);
            this.Sightarea_ZuHeID = BaseBusinessLogic.ConvertToInt(dataReader[FieldSightarea_ZuHeID]);
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            this.AllowTimesType = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowTimesType]);
            this.FtType = BaseBusinessLogic.ConvertToInt(dataReader[FieldFtType]);
            this.EquipmentID = BaseBusinessLogic.ConvertToInt(dataReader[FieldEquipmentID]);
            this.Kind_No = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_No]);
            this.Sale_TC = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSale_TC]);
            this.Usetype = BaseBusinessLogic.ConvertToString(dataReader[FieldUsetype]);
            this.CheckTicketTimeBegin = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckTicketTimeBegin]);
            this.CheckTicketTimeEnd = BaseBusinessLogic.ConvertToString(dataReader[FieldCheckTicketTimeEnd]);
            this.UseIdRule = BaseBusinessLogic.ConvertToString(dataReader[FieldUseIdRule]);
            this.PreCondtion = BaseBusinessLogic.ConvertToInt(dataReader[FieldPreCondtion]);
            // Returns the same instance that the reader's row was copied into.
            return this;
        }

        /// <summary>
        /// Static and not readonly, so it is shared by all instances and any assignment changes it
        /// for every one of them.
        /// </summary>
        [NonSerialized]
        public static string TableName = "sightarea_detail";
        /// <summary>
        /// Shared, mutable flag set to true here; nothing in this class reads it.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// Each Field constant holds the exact column name and serves as the lookup key in both
        /// GetFrom overloads, so renaming a column means changing the constant and the matching
        /// ColumnAttribute arguments together.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// Every value-type property here is nullable, so a freshly constructed entity holds null
        /// rather than 0 for Id.
        /// </summary>
        [ColumnAttribute("Id", "Id")]
        public int? Id { get; set; }

        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [ColumnAttribute("SortCode", "SortCode")]
        public int? SortCode { get; set; }

        [NonSerialized]
        public static string FieldCode = "Code";
        [ColumnAttribute("Code", "Code")]
        public string Code { get; set; }

        [NonSerialized]
        public static string FieldName = "Name";
        [ColumnAttribute("Name", "Name")]
        public string Name { get; set; }

        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [ColumnAttribute("CreateUserId", "CreateUserId")]
        public string CreateUserId { get; set; }

        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [ColumnAttribute("CreateBy", "CreateBy")]
        public string CreateBy { get; set; }

        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [ColumnAttribute("CreateOn", "CreateOn")]
        public DateTime? CreateOn { get; set; }

        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [ColumnAttribute("ModifiedUserId", "ModifiedUserId")]
        public string ModifiedUserId { get; set; }

        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        [ColumnAttribute("ModifiedBy", "ModifiedBy")]
        public string ModifiedBy { get; set; }

        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [ColumnAttribute("ModifiedOn", "ModifiedOn")]
        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        /// ParentID is read as an int, like Id, and is stored on the row itself.
        /// </summary>
        [NonSerialized]
        public static string FieldParentID = "ParentID";
        [ColumnAttribute("ParentID", "ParentID")]
        public int? ParentID { get; set; }

        [NonSerialized]
        public static string FieldPosItem = "PosItem";
        [ColumnAttribute("PosItem", "PosItem")]
        public int? PosItem { get; set; }

        [NonSerialized]
        public static string FieldRebate = "Rebate";
        [ColumnAttribute("Rebate", "Rebate")]
        public decimal? Rebate { get; set; }

        [NonSerialized]
        public static string FieldAllowtimes = "Allowtimes";
        [ColumnAttribute("Allowtimes", "Allowtimes")]
        public int? Allowtimes { get; set; }

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }

        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [ColumnAttribute("Enabled", "Enabled")]
        public int? Enabled { get; set; }

        [NonSerialized]
        public static string FieldDescription = "Description";
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }

        [NonSerialized]
        public static string FieldNInOne = "NInOne";
        [ColumnAttribute("NInOne", "NInOne")]
        public int? NInOne { get; set; }

        [NonSerialized]
        public static string FieldCheckTicketType = "CheckTicketType";
        [ColumnAttribute("CheckTicketType", "CheckTicketType")]
        public string CheckTicketType { get; set; }

        [NonSerialized]
        public static string FieldPassType = "PassType";
        [ColumnAttribute("PassType", "PassType")]
        public string PassType { get; set; }

        /// <summary>
        /// Sightarea_ZuHeID is an int column read the same way as the other ids; the name is used
        /// as it stands.
        /// </summary>
        [NonSerialized]
        public static string FieldSightarea_ZuHeID = "Sightarea_ZuHeID";
        [ColumnAttribute("Sightarea_ZuHeID", "Sightarea_ZuHeID")]
        public int? Sightarea_ZuHeID { get; set; }

        [NonSerialized]
        public static string FieldPrice = "Price";
        [ColumnAttribute("Price", "Price")]
        public decimal? Price { get; set; }

        [NonSerialized]
        public static string FieldAllowTimesType = "AllowTimesType";
        [ColumnAttribute("AllowTimesType", "AllowTimesType")]
        public int? AllowTimesType { get; set; }

        [NonSerialized]
        public static string FieldFtType = "FtType";
        [ColumnAttribute("FtType", "FtType")]
        public int? FtType { get; set; }

        /// <summary>
        /// EquipmentID and Kind_No are ints read by name like the other numeric columns.
        /// </summary>
        [NonSerialized]
        public static string FieldEquipmentID = "EquipmentID";
        [ColumnAttribute("EquipmentID", "EquipmentID")]
        public int? EquipmentID { get; set; }

        [NonSerialized]
        public static string FieldKind_No = "Kind_No";
        [ColumnAttribute("Kind_No", "Kind_No")]
        public int? Kind_No { get; set; }

        [NonSerialized]
        public static string FieldSale_TC = "Sale_TC";
        [ColumnAttribute("Sale_TC", "Sale_TC")]
        public decimal? Sale_TC { get; set; }

        [NonSerialized]
        public static string FieldUsetype = "Usetype";
        [ColumnAttribute("Usetype", "Usetype")]
        public string Usetype { get; set; }

        /// <summary>
        /// Begin and end are separate string columns, with no ordering between them checked by this
        /// class.
        /// </summary>
        [NonSerialized]
        public static string FieldCheckTicketTimeBegin = "CheckTicketTimeBegin";
        [ColumnAttribute("CheckTicketTimeBegin", "CheckTicketTimeBegin")]
        public string CheckTicketTimeBegin { get; set; }

        [NonSerialized]
        public static string FieldCheckTicketTimeEnd = "CheckTicketTimeEnd";
        [ColumnAttribute("CheckTicketTimeEnd", "CheckTicketTimeEnd")]
        public string CheckTicketTimeEnd { get; set; }

        /// <summary>
        /// UseIdRule is kept as a raw string with no conversion beyond ConvertToString.
        /// </summary>
        [NonSerialized]
        public static string FieldUseIdRule = "UseIdRule";
        [ColumnAttribute("UseIdRule", "UseIdRule")]
        public string UseIdRule { get; set; }

        /// <summary>
        /// The constant spells the column as "PreCondtion", and it must match the database column
        /// spelling exactly, or the GetFrom lookups fail.
        /// </summary>
        [NonSerialized]
        public static string FieldPreCondtion = "PreCondtion";
        /// <summary>
        /// Last of the mapped columns; both GetFrom overloads end by reading it as an int.
        /// </summary>
        [ColumnAttribute("PreCondtion", "PreCondtion")]
        public int? PreCondtion { get; set; }
    }
}
