/*
 * Holds one row of the t_FaceFingerInfo table as a serializable object whose properties mirror its
 * columns and are either nullable value types or strings. Each Field constant supplies the column
 * name that both GetFrom overloads use as an indexer key. The DataRow and IDataReader paths
 * therefore fill the same properties with the same BaseBusinessLogic converters. The DataRow,
 * IDataReader and DataTable constructors all lead into GetFrom, the last one through GetSingle.
 * GetList builds one new entity per row and does not read or change the instance it is called on.
 * The static name fields are public and writable, so assigning one changes the column every later
 * lookup reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 人脸指纹信息实体类:表 t_FaceFingerInfo 的一行。
    /// </summary>
    [Serializable]
    public class tFaceFingerInfoEntity : BaseEntity
    {
        /// <summary>
        /// Names the table this entity mirrors, as a static field so it can be read without
        /// constructing an instance.
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_FaceFingerInfo";

        /// <summary>
        /// Set to true here, where Id is typed int? and read with ConvertToInt;
        /// tFenSoldalixRecordEntity pairs false with a string Id.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// These strings are the indexer keys in both GetFrom overloads, and a lookup by an absent
        /// column name throws, so every source row or reader must expose all of them. The Column
        /// attributes on the properties repeat the same literals instead of referring to these
        /// fields, so a renamed column has to be edited in both places.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        [NonSerialized]
        public static string FieldPostItemID = "PostItemID";
        [NonSerialized]
        public static string FieldTaxCode = "TaxCode";
        [NonSerialized]
        public static string FieldCodeType = "CodeType";
        [NonSerialized]
        public static string FieldAllowtimes = "Allowtimes";
        [NonSerialized]
        public static string FieldWXVIPNum = "WXVIPNum";
        [NonSerialized]
        public static string FieldImgtype = "Imgtype";
        [NonSerialized]
        public static string FieldPersonid = "Personid";
        [NonSerialized]
        public static string FieldPersonname = "Personname";
        [NonSerialized]
        public static string FieldAllowTimesType = "AllowTimesType";
        [NonSerialized]
        public static string FieldKind_No = "Kind_No";
        [NonSerialized]
        public static string FieldBaseStaffID = "BaseStaffID";
        [NonSerialized]
        public static string FieldFaceFeature = "FaceFeature";
        [NonSerialized]
        public static string FieldFeatureSize = "FeatureSize";
        [NonSerialized]
        public static string FieldBSendToMachine = "BSendToMachine";
        [NonSerialized]
        public static string FieldSimilarity = "Similarity";
        [NonSerialized]
        public static string FieldOutLinkID = "OutLinkID";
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
        /// Each property is a nullable value type or a string, so a null returned by a converter
        /// can be stored as null instead of being forced to 0 or a default date.
        /// </summary>
        [Column("Id", "Id")]
        public int? Id { get; set; }
        [Column("Code", "Code")]
        public string Code { get; set; }
        [Column("Name", "Name")]
        public string Name { get; set; }
        [Column("Cardno", "Cardno")]
        public string Cardno { get; set; }
        [Column("PostItemID", "PostItemID")]
        public int? PostItemID { get; set; }
        [Column("TaxCode", "TaxCode")]
        public string TaxCode { get; set; }
        [Column("CodeType", "CodeType")]
        public int? CodeType { get; set; }
        [Column("Allowtimes", "Allowtimes")]
        public int? Allowtimes { get; set; }
        [Column("WXVIPNum", "WXVIPNum")]
        public int? WXVIPNum { get; set; }
        [Column("Imgtype", "Imgtype")]
        public int? Imgtype { get; set; }
        [Column("Personid", "Personid")]
        public string Personid { get; set; }
        [Column("Personname", "Personname")]
        public string Personname { get; set; }
        [Column("AllowTimesType", "AllowTimesType")]
        public int? AllowTimesType { get; set; }
        [Column("Kind_No", "Kind_No")]
        public int? Kind_No { get; set; }
        [Column("BaseStaffID", "BaseStaffID")]
        public int? BaseStaffID { get; set; }
        [Column("FaceFeature", "FaceFeature")]
        public string FaceFeature { get; set; }
        /// <summary>
        /// FeatureSize, BSendToMachine and Similarity are declared as strings and read through
        /// ConvertToString, so this class does no numeric or boolean parsing on them; code that
        /// compares them as numbers has to parse them itself.
        /// </summary>
        [Column("FeatureSize", "FeatureSize")]
        public string FeatureSize { get; set; }
        [Column("BSendToMachine", "BSendToMachine")]
        public string BSendToMachine { get; set; }
        [Column("Similarity", "Similarity")]
        public string Similarity { get; set; }
        [Column("OutLinkID", "OutLinkID")]
        public int? OutLinkID { get; set; }
        [Column("SortCode", "SortCode")]
        public int? SortCode { get; set; }
        [Column("DeletionStateCode", "DeletionStateCode")]
        public int? DeletionStateCode { get; set; }
        [Column("Enabled", "Enabled")]
        public int? Enabled { get; set; }
        [Column("Description", "Description")]
        public string Description { get; set; }
        /// <summary>
        /// CreateOn and ModifiedOn are DateTime? and are the only two properties read through
        /// ConvertToDateTime in both GetFrom overloads.
        /// </summary>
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
        /// Leaves every property null, for callers that set the properties one by one.
        /// </summary>
        public tFaceFingerInfoEntity()
        {
        }

        /// <summary>
        /// Fills the new instance from one DataRow; GetList calls this constructor once for each
        /// row of its table.
        /// </summary>
        public tFaceFingerInfoEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Maps the record the reader is currently on, so the caller must already have called
        /// Read() and received true; this constructor neither advances nor closes the reader.
        /// </summary>
        public tFaceFingerInfoEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Copies only the first row. With a null or empty table GetSingle returns null without
        /// touching any property, but a constructor cannot return null, so the caller still gets an
        /// object whose properties are all null.
        /// </summary>
        public tFaceFingerInfoEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Maps Rows[0] into this instance and returns it; given a table with 3 rows, only the
        /// first is mapped and the other 2 are ignored.
        /// </summary>
        public tFaceFingerInfoEntity GetSingle(DataTable dataTable)
        {
            // The check runs before Rows[0] is indexed, because indexing row 0 of an empty table
            // throws; on this path the instance keeps whatever values it already held.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Produces independent entities, so any instance can call it, even an empty one, and its
        /// own properties stay unchanged. An empty table gives an empty list, while a null table
        /// throws when Rows is read.
        /// </summary>
        public List<tFaceFingerInfoEntity> GetList(DataTable dataTable)
        {
            List<tFaceFingerInfoEntity> entities = new List<tFaceFingerInfoEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Table order carries into the list: rows A then B become entity(A) then
                // entity(B).
                entities.Add(new tFaceFingerInfoEntity(dataRow));
            }
            return entities;
        }

        /// <summary>
        /// Overwrites every property from the row and returns this, which lets GetSingle chain the
        /// call. The converter for each property follows its declared type: int? uses ConvertToInt,
        /// string uses ConvertToString and DateTime? uses ConvertToDateTime. Changing a property's
        /// type means changing its converter here and in the IDataReader overload.
        /// </summary>
        public tFaceFingerInfoEntity GetFrom(DataRow dataRow)
        {
            // Assignments run top to bottom, so if a column is missing the indexer throws at that
            // name; properties above it are already overwritten and those below keep their
            // previous values.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            PostItemID = BaseBusinessLogic.ConvertToInt(dataRow[FieldPostItemID]);
            TaxCode = BaseBusinessLogic.ConvertToString(dataRow[FieldTaxCode]);
            CodeType = BaseBusinessLogic.ConvertToInt(dataRow[FieldCodeType]);
            Allowtimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowtimes]);
            WXVIPNum = BaseBusinessLogic.ConvertToInt(dataRow[FieldWXVIPNum]);
            Imgtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldImgtype]);
            Personid = BaseBusinessLogic.ConvertToString(dataRow[FieldPersonid]);
            Personname = BaseBusinessLogic.ConvertToString(dataRow[FieldPersonname]);
            AllowTimesType = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowTimesType]);
            Kind_No = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_No]);
            BaseStaffID = BaseBusinessLogic.ConvertToInt(dataRow[FieldBaseStaffID]);
            FaceFeature = BaseBusinessLogic.ConvertToString(dataRow[FieldFaceFeature]);
            FeatureSize = BaseBusinessLogic.ConvertToString(dataRow[FieldFeatureSize]);
            BSendToMachine = BaseBusinessLogic.ConvertToString(dataRow[FieldBSendToMachine]);
            Similarity = BaseBusinessLogic.ConvertToString(dataRow[FieldSimilarity]);
            OutLinkID = BaseBusinessLogic.ConvertToInt(dataRow[FieldOutLinkID]);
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
        /// Repeats the DataRow mapping assignment for assignment, but reads the reader's current
        /// record by column name; the two overloads must be kept in step.
        /// </summary>
        public tFaceFingerInfoEntity GetFrom(IDataReader dataReader)
        {
            // The reader's name indexer throws for a column the query did not select, so the
            // feeding query must return every Field column, not only the ones a caller needs.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            PostItemID = BaseBusinessLogic.ConvertToInt(dataReader[FieldPostItemID]);
            TaxCode = BaseBusinessLogic.ConvertToString(dataReader[FieldTaxCode]);
            CodeType = BaseBusinessLogic.ConvertToInt(dataReader[FieldCodeType]);
            Allowtimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowtimes]);
            WXVIPNum = BaseBusinessLogic.ConvertToInt(dataReader[FieldWXVIPNum]);
            Imgtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldImgtype]);
            Personid = BaseBusinessLogic.ConvertToString(dataReader[FieldPersonid]);
            Personname = BaseBusinessLogic.ConvertToString(dataReader[FieldPersonname]);
            AllowTimesType = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowTimesType]);
            Kind_No = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_No]);
            BaseStaffID = BaseBusinessLogic.ConvertToInt(dataReader[FieldBaseStaffID]);
            FaceFeature = BaseBusinessLogic.ConvertToString(dataReader[FieldFaceFeature]);
            FeatureSize = BaseBusinessLogic.ConvertToString(dataReader[FieldFeatureSize]);
            BSendToMachine = BaseBusinessLogic.ConvertToString(dataReader[FieldBSendToMachine]);
            Similarity = BaseBusinessLogic.ConvertToString(dataReader[FieldSimilarity]);
            OutLinkID = BaseBusinessLogic.ConvertToInt(dataReader[FieldOutLinkID]);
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
