/*
 * Maps rows of the MemberInfo table into typed objects. The static Field strings hold the column
 * names, and the two GetFrom overloads use them to copy all 21 columns into the matching
 * properties through BaseBusinessLogic converters. The DataRow and IDataReader constructors
 * delegate to GetFrom, the DataTable constructor delegates to GetSingle, and GetList builds one
 * new entity per row. GetSingle and the GetFrom overloads fill the current instance and return it,
 * so a call can be chained on the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 会员信息实体类：表 MemberInfo 的一行。
    /// </summary>
    [Serializable]
    public class MemberInfoEntity : BaseEntity
    {
        [NonSerialized]
        public static string TableName = "MemberInfo";

        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// Both GetFrom overloads use these strings as column keys, so renaming one changes which
        /// column is read and must match the query's column names.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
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
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldGender = "Gender";
        [NonSerialized]
        public static string FieldIdentificationCode = "IdentificationCode";
        [NonSerialized]
        public static string FieldEmail = "Email";
        [NonSerialized]
        public static string FieldMobile = "Mobile";
        [NonSerialized]
        public static string FieldTelephone = "Telephone";
        [NonSerialized]
        public static string FieldOICQ = "OICQ";
        [NonSerialized]
        public static string FieldBirthday = "Birthday";
        [NonSerialized]
        public static string FieldCarCode = "CarCode";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDescription = "Description";
        #endregion

        #region 属性
        /// <summary>
        /// Property types follow the converter chosen in GetFrom: ConvertToInt feeds the
        /// Nullable&lt;int&gt; members, ConvertToDateTime feeds the Nullable&lt;DateTime&gt;
        /// members, and ConvertToString feeds the rest.
        /// </summary>
        [ColumnAttribute("Id", "Id")]
        public Nullable<int> Id { get; set; }
        [ColumnAttribute("Code", "Code")]
        public string Code { get; set; }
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
        [ColumnAttribute("Name", "Name")]
        public string Name { get; set; }
        [ColumnAttribute("Gender", "Gender")]
        public string Gender { get; set; }
        [ColumnAttribute("IdentificationCode", "IdentificationCode")]
        public string IdentificationCode { get; set; }
        [ColumnAttribute("Email", "Email")]
        public string Email { get; set; }
        [ColumnAttribute("Mobile", "Mobile")]
        public string Mobile { get; set; }
        [ColumnAttribute("Telephone", "Telephone")]
        public string Telephone { get; set; }
        [ColumnAttribute("OICQ", "OICQ")]
        public string OICQ { get; set; }
        [ColumnAttribute("Birthday", "Birthday")]
        public Nullable<DateTime> Birthday { get; set; }
        [ColumnAttribute("CarCode", "CarCode")]
        public string CarCode { get; set; }
        [ColumnAttribute("Enabled", "Enabled")]
        public Nullable<int> Enabled { get; set; }
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public Nullable<int> DeletionStateCode { get; set; }
        [ColumnAttribute("SortCode", "SortCode")]
        public Nullable<int> SortCode { get; set; }
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }
        #endregion

        #region 方法
        public MemberInfoEntity()
        {
        }

        /// <summary>
        /// Fills every property from one DataRow via GetFrom, so the row must carry all the named
        /// columns.
        /// </summary>
        public MemberInfoEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record. The caller must already have advanced it with Read,
        /// because GetFrom does not move the reader.
        /// </summary>
        public MemberInfoEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The value GetSingle returns is dropped here. For a null or empty table the new instance
        /// keeps every property at its default, null, instead of being null itself.
        /// </summary>
        public MemberInfoEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Loads only the first row into this instance. For example, a table with 3 rows fills the
        /// properties from Rows[0] and ignores the other two.
        /// </summary>
        public MemberInfoEntity GetSingle(DataTable dataTable)
        {
            // A null or empty table leaves this instance unchanged and reports no match to the
            // caller by returning null.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// The instance this is called on is not filled; it only serves as a factory. The dataTable
        /// argument must not be null, since its Rows collection is enumerated directly.
        /// </summary>
        public List<MemberInfoEntity> GetList(DataTable dataTable)
        {
            List<MemberInfoEntity> entitys = new List<MemberInfoEntity>();
            // Each row gets its own new entity, so the list holds one element per row in table
            // order, and an empty table yields an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new MemberInfoEntity(dataRow));
            }
            return entitys;
        }

        /// <summary>
        /// Copies every column of the row into this instance and returns this. The DataRow indexer
        /// throws ArgumentException for a column name the table lacks, so a query that selects only
        /// some columns cannot be loaded this way.
        /// </summary>
        public MemberInfoEntity GetFrom(DataRow dataRow)
        {
            // Each property is overwritten from the row regardless of its previous value, so
            // calling GetFrom on a filled entity replaces all 21 properties.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Gender = BaseBusinessLogic.ConvertToString(dataRow[FieldGender]);
            IdentificationCode = BaseBusinessLogic.ConvertToString(dataRow[FieldIdentificationCode]);
            Email = BaseBusinessLogic.ConvertToString(dataRow[FieldEmail]);
            Mobile = BaseBusinessLogic.ConvertToString(dataRow[FieldMobile]);
            Telephone = BaseBusinessLogic.ConvertToString(dataRow[FieldTelephone]);
            OICQ = BaseBusinessLogic.ConvertToString(dataRow[FieldOICQ]);
            Birthday = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBirthday]);
            CarCode = BaseBusinessLogic.ConvertToString(dataRow[FieldCarCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            return this;
        }

        /// <summary>
        /// Same mapping as the DataRow overload, column by column, but read from the reader's
        /// current record. The reader's own indexer decides what happens when a named column is
        /// absent.
        /// </summary>
        public MemberInfoEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Gender = BaseBusinessLogic.ConvertToString(dataReader[FieldGender]);
            IdentificationCode = BaseBusinessLogic.ConvertToString(dataReader[FieldIdentificationCode]);
            Email = BaseBusinessLogic.ConvertToString(dataReader[FieldEmail]);
            Mobile = BaseBusinessLogic.ConvertToString(dataReader[FieldMobile]);
            Telephone = BaseBusinessLogic.ConvertToString(dataReader[FieldTelephone]);
            OICQ = BaseBusinessLogic.ConvertToString(dataReader[FieldOICQ]);
            Birthday = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBirthday]);
            CarCode = BaseBusinessLogic.ConvertToString(dataReader[FieldCarCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            return this;
        }
        #endregion
    }
}
