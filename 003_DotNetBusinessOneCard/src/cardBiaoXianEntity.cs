/*
 * Maps one row of the card_BiaoXian table onto a serializable object filled from ADO.NET results.
 * Static Field* strings name the columns, and both GetFrom overloads index a row or reader by
 * those names. Each value is turned into a typed property through the BaseBusinessLogic
 * converters. The constructors, GetSingle and GetList all lead into GetFrom, so that is the one
 * place where columns and properties are matched. The class only reads values and writes nothing
 * back to the database.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 卡表现实体类：表 cardBiaoXian 的一行。
    /// </summary>
    [Serializable]
    public class cardBiaoXianEntity : BaseEntity
    {
        /// <summary>
        /// Table name this entity maps to, spelled card_BiaoXian with an underscore, so SQL built
        /// from it must use this constant rather than the class name.
        /// </summary>
        [NonSerialized]
        public static string TableName = "card_BiaoXian";

        /// <summary>
        /// Marks the key column as an identity column, and no member of this class reads it. Static
        /// fields are never serialized with an instance, so the [NonSerialized] marks here and
        /// below change nothing at run time.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #region 字段名
        /// <summary>
        /// Column-name keys used by both GetFrom overloads. They are public, static and not
        /// readonly, so assigning one changes which column every later load reads, for every
        /// instance in the process.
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
        public static string FieldPaidtype = "Paidtype";
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [NonSerialized]
        public static string FieldBookno = "Bookno";
        [NonSerialized]
        public static string FieldSaletime = "Saletime";
        [NonSerialized]
        public static string FieldUsedate = "Usedate";
        [NonSerialized]
        public static string FieldBodate = "Bodate";
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        [NonSerialized]
        public static string FieldPrice = "Price";
        [NonSerialized]
        public static string FieldIdno = "Idno";
        [NonSerialized]
        public static string FieldIdname = "Idname";
        [NonSerialized]
        public static string FieldIdtype = "Idtype";
        [NonSerialized]
        public static string FieldAge = "Age";
        [NonSerialized]
        public static string FieldIdsex = "Idsex";
        [NonSerialized]
        public static string FieldBirthday = "Birthday";
        [NonSerialized]
        public static string FieldIdvalidate = "Idvalidate";
        [NonSerialized]
        public static string FieldIdno2 = "Idno2";
        [NonSerialized]
        public static string FieldIdname2 = "Idname2";
        [NonSerialized]
        public static string FieldIdtype2 = "Idtype2";
        [NonSerialized]
        public static string FieldAge2 = "Age2";
        [NonSerialized]
        public static string FieldIdsex2 = "Idsex2";
        [NonSerialized]
        public static string FieldBirthday2 = "Birthday2";
        [NonSerialized]
        public static string FieldIdvalidate2 = "Idvalidate2";
        [NonSerialized]
        public static string FieldPrt_no = "Prt_no";
        [NonSerialized]
        public static string FieldPrtstate = "Prtstate";
        [NonSerialized]
        public static string FieldPrtstatemsg = "Prtstatemsg";
        [NonSerialized]
        public static string FieldPrttime = "Prttime";
        [NonSerialized]
        public static string FieldBasckstate = "Basckstate";
        [NonSerialized]
        public static string FieldBasckstatemsg = "Basckstatemsg";
        [NonSerialized]
        public static string FieldBascktime = "Bascktime";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldDescription = "Description";
        #endregion

        #region 属性
        /// <summary>
        /// Each property carries a ColumnAttribute naming its column, which matches the Field*
        /// constant of the same name. Value-type columns are Nullable, so a row with no value can
        /// be held as null rather than as 0 or a default date.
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
        /// Paidtype, Kind_no and Orderno are int?, like the same-named properties of cardEntity,
        /// which shares these column names.
        /// </summary>
        [ColumnAttribute("Paidtype", "Paidtype")]
        public Nullable<int> Paidtype { get; set; }
        [ColumnAttribute("Kind_no", "Kind_no")]
        public Nullable<int> Kind_no { get; set; }
        [ColumnAttribute("Orderno", "Orderno")]
        public Nullable<int> Orderno { get; set; }
        [ColumnAttribute("Bookno", "Bookno")]
        public string Bookno { get; set; }
        [ColumnAttribute("Saletime", "Saletime")]
        public Nullable<DateTime> Saletime { get; set; }
        [ColumnAttribute("Usedate", "Usedate")]
        public Nullable<DateTime> Usedate { get; set; }
        /// <summary>
        /// Bodate is text here and is read with ConvertToString, whereas cardEntity.Bodate is a
        /// DateTime?, so moving a value between the two needs a parse or format step.
        /// </summary>
        [ColumnAttribute("Bodate", "Bodate")]
        public string Bodate { get; set; }
        [ColumnAttribute("Cardno", "Cardno")]
        public string Cardno { get; set; }
        /// <summary>
        /// Price is the only decimal column in this entity and is read with ConvertToDecimal.
        /// </summary>
        [ColumnAttribute("Price", "Price")]
        public Nullable<decimal> Price { get; set; }
        /// <summary>
        /// Idno through Idvalidate form one ID record. Age is int?, but Birthday and Idvalidate
        /// stay as text, so any date check on them must parse first.
        /// </summary>
        [ColumnAttribute("Idno", "Idno")]
        public string Idno { get; set; }
        [ColumnAttribute("Idname", "Idname")]
        public string Idname { get; set; }
        [ColumnAttribute("Idtype", "Idtype")]
        public string Idtype { get; set; }
        [ColumnAttribute("Age", "Age")]
        public Nullable<int> Age { get; set; }
        [ColumnAttribute("Idsex", "Idsex")]
        public string Idsex { get; set; }
        [ColumnAttribute("Birthday", "Birthday")]
        public string Birthday { get; set; }
        [ColumnAttribute("Idvalidate", "Idvalidate")]
        public string Idvalidate { get; set; }
        /// <summary>
        /// A second ID record of the same shape, with suffix 2, is read from its own columns. It is
        /// converted the same way as the first, and no code here requires it to be filled.
        /// </summary>
        [ColumnAttribute("Idno2", "Idno2")]
        public string Idno2 { get; set; }
        [ColumnAttribute("Idname2", "Idname2")]
        public string Idname2 { get; set; }
        [ColumnAttribute("Idtype2", "Idtype2")]
        public string Idtype2 { get; set; }
        [ColumnAttribute("Age2", "Age2")]
        public Nullable<int> Age2 { get; set; }
        [ColumnAttribute("Idsex2", "Idsex2")]
        public string Idsex2 { get; set; }
        [ColumnAttribute("Birthday2", "Birthday2")]
        public string Birthday2 { get; set; }
        [ColumnAttribute("Idvalidate2", "Idvalidate2")]
        public string Idvalidate2 { get; set; }
        [ColumnAttribute("Prt_no", "Prt_no")]
        public Nullable<int> Prt_no { get; set; }
        [ColumnAttribute("Prtstate", "Prtstate")]
        public string Prtstate { get; set; }
        [ColumnAttribute("Prtstatemsg", "Prtstatemsg")]
        public string Prtstatemsg { get; set; }
        [ColumnAttribute("Prttime", "Prttime")]
        public Nullable<DateTime> Prttime { get; set; }
        [ColumnAttribute("Basckstate", "Basckstate")]
        public string Basckstate { get; set; }
        /// <summary>
        /// Basckstatemsg is an int column, unlike Prtstatemsg, which is text, so the print and back
        /// state groups are not symmetric and GetFrom reads this one with ConvertToInt.
        /// </summary>
        [ColumnAttribute("Basckstatemsg", "Basckstatemsg")]
        public Nullable<int> Basckstatemsg { get; set; }
        [ColumnAttribute("Bascktime", "Bascktime")]
        public Nullable<DateTime> Bascktime { get; set; }
        /// <summary>
        /// Enabled and DeletionStateCode are plain int? values, and this class never filters on
        /// them, so GetList returns disabled or deleted rows along with the rest.
        /// </summary>
        [ColumnAttribute("Enabled", "Enabled")]
        public Nullable<int> Enabled { get; set; }
        [ColumnAttribute("DeletionStateCode", "DeletionStateCode")]
        public Nullable<int> DeletionStateCode { get; set; }
        [ColumnAttribute("Description", "Description")]
        public string Description { get; set; }
        #endregion

        #region 方法
        /// <summary>
        /// Leaves every property null, for filling the object by hand.
        /// </summary>
        public cardBiaoXianEntity()
        {
        }

        /// <summary>
        /// Loads through GetFrom, so the row's table must carry every column named by the Field*
        /// constants.
        /// </summary>
        public cardBiaoXianEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Loads the reader's current record; Read() must already have returned true, because
        /// GetFrom never advances the reader.
        /// </summary>
        public cardBiaoXianEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// Goes through GetSingle, which reads only the first row. A constructor cannot return
        /// null, so a null or empty table gives an instance with every property still null rather
        /// than a null reference.
        /// </summary>
        public cardBiaoXianEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Overwrites this instance from row 0 and returns this; rows after the first are ignored.
        /// Null or empty input returns null and leaves the properties as they were. For example, a
        /// table with 3 rows fills from its first row, and a table with 0 rows gives null.
        /// </summary>
        public cardBiaoXianEntity GetSingle(DataTable dataTable)
        {
            // The null test comes first so that || stops before Rows is read on a null table.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            GetFrom(dataTable.Rows[0]);
            return this;
        }

        /// <summary>
        /// Builds a new entity per row in row order and never touches this instance, so it can be
        /// called on any throwaway object. An empty table yields an empty list, while a null table
        /// is not checked and the foreach throws NullReferenceException.
        /// </summary>
        public List<cardBiaoXianEntity> GetList(DataTable dataTable)
        {
            List<cardBiaoXianEntity> entitys = new List<cardBiaoXianEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new cardBiaoXianEntity(dataRow));
            }
            return entitys;
        }

        /// <summary>
        /// Copies all 43 columns into their properties and returns this so the call can be chained.
        /// The converter follows the property type: ConvertToInt for int?, ConvertToDecimal for
        /// Price, ConvertToDateTime for the date columns and ConvertToString for text. Every
        /// property is assigned, so reloading the same object replaces all earlier values. DataRow
        /// throws ArgumentException for a column its table lacks, so a narrow SELECT fails here
        /// part-way, leaving earlier properties set.
        /// </summary>
        public cardBiaoXianEntity GetFrom(DataRow dataRow)
        {
            // Id is read like any other column; keyIsIdentity plays no part in loading.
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
            Paidtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPaidtype]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            Bookno = BaseBusinessLogic.ConvertToString(dataRow[FieldBookno]);
            Saletime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldSaletime]);
            Usedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldUsedate]);
            // Read as text, not as a date, matching the string Bodate property.
            Bodate = BaseBusinessLogic.ConvertToString(dataRow[FieldBodate]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            Idno = BaseBusinessLogic.ConvertToString(dataRow[FieldIdno]);
            Idname = BaseBusinessLogic.ConvertToString(dataRow[FieldIdname]);
            Idtype = BaseBusinessLogic.ConvertToString(dataRow[FieldIdtype]);
            Age = BaseBusinessLogic.ConvertToInt(dataRow[FieldAge]);
            Idsex = BaseBusinessLogic.ConvertToString(dataRow[FieldIdsex]);
            Birthday = BaseBusinessLogic.ConvertToString(dataRow[FieldBirthday]);
            Idvalidate = BaseBusinessLogic.ConvertToString(dataRow[FieldIdvalidate]);
            Idno2 = BaseBusinessLogic.ConvertToString(dataRow[FieldIdno2]);
            Idname2 = BaseBusinessLogic.ConvertToString(dataRow[FieldIdname2]);
            Idtype2 = BaseBusinessLogic.ConvertToString(dataRow[FieldIdtype2]);
            Age2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldAge2]);
            Idsex2 = BaseBusinessLogic.ConvertToString(dataRow[FieldIdsex2]);
            Birthday2 = BaseBusinessLogic.ConvertToString(dataRow[FieldBirthday2]);
            Idvalidate2 = BaseBusinessLogic.ConvertToString(dataRow[FieldIdvalidate2]);
            Prt_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldPrt_no]);
            Prtstate = BaseBusinessLogic.ConvertToString(dataRow[FieldPrtstate]);
            Prtstatemsg = BaseBusinessLogic.ConvertToString(dataRow[FieldPrtstatemsg]);
            Prttime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldPrttime]);
            Basckstate = BaseBusinessLogic.ConvertToString(dataRow[FieldBasckstate]);
            // Integer conversion, unlike the text read of Prtstatemsg above.
            Basckstatemsg = BaseBusinessLogic.ConvertToInt(dataRow[FieldBasckstatemsg]);
            Bascktime = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldBascktime]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            return this;
        }

        /// <summary>
        /// Mirrors the DataRow overload with the same 43 columns, converters and order. A column
        /// added to or dropped from one must be changed in the other, or the two load paths will
        /// fill different properties. IDataRecord's name indexer throws IndexOutOfRangeException
        /// for an absent column.
        /// </summary>
        public cardBiaoXianEntity GetFrom(IDataReader dataReader)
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
            Paidtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPaidtype]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            Bookno = BaseBusinessLogic.ConvertToString(dataReader[FieldBookno]);
            Saletime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldSaletime]);
            Usedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldUsedate]);
            // Bodate is read as text here too, as in the DataRow overload.
            Bodate = BaseBusinessLogic.ConvertToString(dataReader[FieldBodate]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            Idno = BaseBusinessLogic.ConvertToString(dataReader[FieldIdno]);
            Idname = BaseBusinessLogic.ConvertToString(dataReader[FieldIdname]);
            Idtype = BaseBusinessLogic.ConvertToString(dataReader[FieldIdtype]);
            Age = BaseBusinessLogic.ConvertToInt(dataReader[FieldAge]);
            Idsex = BaseBusinessLogic.ConvertToString(dataReader[FieldIdsex]);
            Birthday = BaseBusinessLogic.ConvertToString(dataReader[FieldBirthday]);
            Idvalidate = BaseBusinessLogic.ConvertToString(dataReader[FieldIdvalidate]);
            Idno2 = BaseBusinessLogic.ConvertToString(dataReader[FieldIdno2]);
            Idname2 = BaseBusinessLogic.ConvertToString(dataReader[FieldIdname2]);
            Idtype2 = BaseBusinessLogic.ConvertToString(dataReader[FieldIdtype2]);
            Age2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldAge2]);
            Idsex2 = BaseBusinessLogic.ConvertToString(dataReader[FieldIdsex2]);
            Birthday2 = BaseBusinessLogic.ConvertToString(dataReader[FieldBirthday2]);
            Idvalidate2 = BaseBusinessLogic.ConvertToString(dataReader[FieldIdvalidate2]);
            Prt_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldPrt_no]);
            Prtstate = BaseBusinessLogic.ConvertToString(dataReader[FieldPrtstate]);
            Prtstatemsg = BaseBusinessLogic.ConvertToString(dataReader[FieldPrtstatemsg]);
            Prttime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldPrttime]);
            Basckstate = BaseBusinessLogic.ConvertToString(dataReader[FieldBasckstate]);
            Basckstatemsg = BaseBusinessLogic.ConvertToInt(dataReader[FieldBasckstatemsg]);
            Bascktime = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldBascktime]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            return this;
        }
        #endregion
    }
}
