/*
 * Turns rows of the BaseStaffNew table, taken from a DataRow, a DataTable or an open IDataReader,
 * into typed objects. The static Field strings name the 35 columns. Both GetFrom overloads read
 * every one of those columns into the matching property through BaseBusinessLogic's ConvertToInt,
 * ConvertToString and ConvertToDateTime. The constructors, GetSingle and GetList all end in a
 * GetFrom call. A new column therefore needs a name field, a property and a line in both GetFrom
 * overloads before it is read. TableName and keyIsIdentity are not used by the methods here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 员工实体类：表 BaseStaffNew 的一行。
    /// </summary>
    [Serializable]
    public class BaseStaffNewEntity : BaseEntity
    {
        /// <summary>
        /// Public and not readonly, so any code can change the table name for every instance at
        /// once. Static fields are never part of a serialized instance's state.
        /// </summary>
        [NonSerialized]
        public static string TableName = "BaseStaffNew";

        /// <summary>
        /// Shows the Id key is filled in by the database identity. Nothing in this class reads it.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// These strings are the column keys that both GetFrom overloads index by. Changing one
        /// renames the column read from DataRow and IDataReader alike.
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
        [NonSerialized]
        public static string FieldSex = "Sex";
        [NonSerialized]
        public static string FieldPhone = "Phone";
        [NonSerialized]
        public static string FieldIDNumber = "IDNumber";
        [NonSerialized]
        public static string FieldIDTypeID = "IDTypeID";
        [NonSerialized]
        public static string FieldBaseOrganizeID = "BaseOrganizeID";
        [NonSerialized]
        public static string FieldAddress = "Address";
        [NonSerialized]
        public static string FieldFingerID = "FingerID";
        [NonSerialized]
        public static string FieldFaceID = "FaceID";
        [NonSerialized]
        public static string FieldFingerTag = "FingerTag";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldSocialNM = "SocialNM";
        [NonSerialized]
        public static string FieldSocialno = "Socialno";
        [NonSerialized]
        public static string FieldBCopyInServer = "BCopyInServer";
        [NonSerialized]
        public static string FieldTryTimes = "TryTimes";
        [NonSerialized]
        public static string FieldBPicInEquip = "BPicInEquip";
        [NonSerialized]
        public static string FieldHandtag = "Handtag";
        [NonSerialized]
        public static string FieldMcid = "Mcid";
        [NonSerialized]
        public static string FieldOnlinetid = "Onlinetid";
        [NonSerialized]
        public static string FieldCardOwner = "CardOwner";
        [NonSerialized]
        public static string FieldVn = "Vn";
        [NonSerialized]
        public static string FieldHotelYuer = "HotelYuer";
        [NonSerialized]
        public static string FieldHotelBillID = "HotelBillID";
        [NonSerialized]
        public static string FieldParentID = "ParentID";
        #endregion

        #region 属性
        /// <summary>
        /// Each property carries its column name twice in ColumnAttribute. The integer and date
        /// properties are nullable, while the text columns are plain strings.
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
        [ColumnAttribute("Sex", "Sex")]
        public string Sex { get; set; }
        [ColumnAttribute("Phone", "Phone")]
        public string Phone { get; set; }
        [ColumnAttribute("IDNumber", "IDNumber")]
        public string IDNumber { get; set; }
        [ColumnAttribute("IDTypeID", "IDTypeID")]
        public string IDTypeID { get; set; }
        [ColumnAttribute("BaseOrganizeID", "BaseOrganizeID")]
        public string BaseOrganizeID { get; set; }
        [ColumnAttribute("Address", "Address")]
        public string Address { get; set; }
        [ColumnAttribute("FingerID", "FingerID")]
        public string FingerID { get; set; }
        [ColumnAttribute("FaceID", "FaceID")]
        public string FaceID { get; set; }
        [ColumnAttribute("FingerTag", "FingerTag")]
        public string FingerTag { get; set; }
        [ColumnAttribute("Enabled", "Enabled")]
        public Nullable<int> Enabled { get; set; }
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public Nullable<int> DeletionStateCode { get; set; }
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }
        [ColumnAttribute("SocialNM", "SocialNM")]
        public string SocialNM { get; set; }
        [ColumnAttribute("Socialno", "Socialno")]
        public string Socialno { get; set; }
        [ColumnAttribute("BCopyInServer", "BCopyInServer")]
        public string BCopyInServer { get; set; }
        [ColumnAttribute("TryTimes", "TryTimes")]
        public Nullable<int> TryTimes { get; set; }
        [ColumnAttribute("BPicInEquip", "BPicInEquip")]
        public Nullable<int> BPicInEquip { get; set; }
        [ColumnAttribute("Handtag", "Handtag")]
        public string Handtag { get; set; }
        [ColumnAttribute("Mcid", "Mcid")]
        public string Mcid { get; set; }
        [ColumnAttribute("Onlinetid", "Onlinetid")]
        public string Onlinetid { get; set; }
        [ColumnAttribute("CardOwner", "CardOwner")]
        public string CardOwner { get; set; }
        [ColumnAttribute("Vn", "Vn")]
        public string Vn { get; set; }
        [ColumnAttribute("HotelYuer", "HotelYuer")]
        public string HotelYuer { get; set; }
        [ColumnAttribute("HotelBillID", "HotelBillID")]
        public string HotelBillID { get; set; }
        [ColumnAttribute("ParentID", "ParentID")]
        public Nullable<int> ParentID { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// Leaves every property at its default (null) until GetFrom or GetSingle fills it.
        /// </summary>
        public BaseStaffNewEntity()
        {
        }

        /// <summary>
        /// Fills the new object from one row. Every column in the Field list must exist in the
        /// row's table.
        /// </summary>
        public BaseStaffNewEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads whichever row the reader is on. The caller must have called Read first, and the
        /// reader is not advanced.
        /// </summary>
        public BaseStaffNewEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The result of GetSingle is discarded here. A null or empty table leaves an object with
        /// all properties null, not a null reference.
        /// </summary>
        public BaseStaffNewEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Fills this instance from the first row only and ignores any further rows. For a null or
        /// empty table it returns null and leaves the instance unchanged, so callers must check the
        /// result.
        /// </summary>
        public BaseStaffNewEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only Rows[0] is read. For a table of three rows, the second and third are dropped.
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Uses nothing of this instance, so it can be called on any object. Unlike GetSingle there
        /// is no null check, so a null table throws at the foreach.
        /// </summary>
        public List<BaseStaffNewEntity> GetList(DataTable dataTable)
        {
            List<BaseStaffNewEntity> entitys = new List<BaseStaffNewEntity>();
            // Builds one new entity per row, in the table's row order. An empty table gives an
            // empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new BaseStaffNewEntity(dataRow));
            }
            return entitys;
        }

        /// <summary>
        /// Overwrites all 35 properties in turn: 7 through ConvertToInt, 2 through
        /// ConvertToDateTime and 26 through ConvertToString. A column missing from the row makes
        /// the DataRow indexer throw ArgumentException partway through, leaving earlier properties
        /// already set.
        /// </summary>
        public BaseStaffNewEntity GetFrom(DataRow dataRow)
        {
            // Id, SortCode, Enabled, DeletionStateCode, TryTimes, BPicInEquip and ParentID go
            // through the integer converter. All other non-date columns are read as text.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            // CreateOn and ModifiedOn are the only two date columns.
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            Sex = BaseBusinessLogic.ConvertToString(dataRow[FieldSex]);
            Phone = BaseBusinessLogic.ConvertToString(dataRow[FieldPhone]);
            IDNumber = BaseBusinessLogic.ConvertToString(dataRow[FieldIDNumber]);
            IDTypeID = BaseBusinessLogic.ConvertToString(dataRow[FieldIDTypeID]);
            BaseOrganizeID = BaseBusinessLogic.ConvertToString(dataRow[FieldBaseOrganizeID]);
            Address = BaseBusinessLogic.ConvertToString(dataRow[FieldAddress]);
            FingerID = BaseBusinessLogic.ConvertToString(dataRow[FieldFingerID]);
            FaceID = BaseBusinessLogic.ConvertToString(dataRow[FieldFaceID]);
            FingerTag = BaseBusinessLogic.ConvertToString(dataRow[FieldFingerTag]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialNM]);
            Socialno = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialno]);
            BCopyInServer = BaseBusinessLogic.ConvertToString(dataRow[FieldBCopyInServer]);
            TryTimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldTryTimes]);
            BPicInEquip = BaseBusinessLogic.ConvertToInt(dataRow[FieldBPicInEquip]);
            Handtag = BaseBusinessLogic.ConvertToString(dataRow[FieldHandtag]);
            Mcid = BaseBusinessLogic.ConvertToString(dataRow[FieldMcid]);
            Onlinetid = BaseBusinessLogic.ConvertToString(dataRow[FieldOnlinetid]);
            CardOwner = BaseBusinessLogic.ConvertToString(dataRow[FieldCardOwner]);
            Vn = BaseBusinessLogic.ConvertToString(dataRow[FieldVn]);
            HotelYuer = BaseBusinessLogic.ConvertToString(dataRow[FieldHotelYuer]);
            HotelBillID = BaseBusinessLogic.ConvertToString(dataRow[FieldHotelBillID]);
            // Returns this so a call can be chained or assigned straight away.
            ParentID = BaseBusinessLogic.ConvertToInt(dataRow[FieldParentID]);
            return this;
        }

        /// <summary>
        /// Same column order and converters as the DataRow overload, read from the reader's current
        /// row by column name. The two overloads must be changed together or the two input paths
        /// will disagree.
        /// </summary>
        public BaseStaffNewEntity GetFrom(IDataReader dataReader)
        {
            // Reads by name through the reader's indexer, so the query's column order does not
            // matter. Every named column must be in the result.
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
            Sex = BaseBusinessLogic.ConvertToString(dataReader[FieldSex]);
            Phone = BaseBusinessLogic.ConvertToString(dataReader[FieldPhone]);
            IDNumber = BaseBusinessLogic.ConvertToString(dataReader[FieldIDNumber]);
            IDTypeID = BaseBusinessLogic.ConvertToString(dataReader[FieldIDTypeID]);
            BaseOrganizeID = BaseBusinessLogic.ConvertToString(dataReader[FieldBaseOrganizeID]);
            Address = BaseBusinessLogic.ConvertToString(dataReader[FieldAddress]);
            FingerID = BaseBusinessLogic.ConvertToString(dataReader[FieldFingerID]);
            FaceID = BaseBusinessLogic.ConvertToString(dataReader[FieldFaceID]);
            FingerTag = BaseBusinessLogic.ConvertToString(dataReader[FieldFingerTag]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialNM]);
            Socialno = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialno]);
            BCopyInServer = BaseBusinessLogic.ConvertToString(dataReader[FieldBCopyInServer]);
            TryTimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldTryTimes]);
            BPicInEquip = BaseBusinessLogic.ConvertToInt(dataReader[FieldBPicInEquip]);
            Handtag = BaseBusinessLogic.ConvertToString(dataReader[FieldHandtag]);
            Mcid = BaseBusinessLogic.ConvertToString(dataReader[FieldMcid]);
            Onlinetid = BaseBusinessLogic.ConvertToString(dataReader[FieldOnlinetid]);
            CardOwner = BaseBusinessLogic.ConvertToString(dataReader[FieldCardOwner]);
            Vn = BaseBusinessLogic.ConvertToString(dataReader[FieldVn]);
            HotelYuer = BaseBusinessLogic.ConvertToString(dataReader[FieldHotelYuer]);
            HotelBillID = BaseBusinessLogic.ConvertToString(dataReader[FieldHotelBillID]);
            ParentID = BaseBusinessLogic.ConvertToInt(dataReader[FieldParentID]);
            // Returns the same instance it filled.
            return this;
        }
        #endregion
    }
}
