/*
 * Maps one row of the IDType table onto a serializable object with fourteen properties, and builds
 * lists of such objects from query results. Column names live in public static fields. Both
 * GetFrom overloads look up each value by those names and pass it through the BaseBusinessLogic
 * converter that matches the property's type. The constructors taking a DataRow, an IDataReader or
 * a DataTable all lead to GetFrom; the table form goes through GetSingle, which reads only the
 * first row. GetList creates a fresh entity for each row instead of filling the instance it is
 * called on.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Instances can go through .NET serialization; the static column-name fields belong to the
    /// class, so they are not part of an instance's serialized state.
    /// </summary>
    [Serializable]
    public class IDTypeEntity : BaseEntity
    {
        /// <summary>
        /// Nothing in this class reads the table name; it is exposed for callers.
        /// </summary>
        [NonSerialized]
        public static string TableName = "IDType";
        /// <summary>
        /// Each Field* string is the key GetFrom uses on both a DataRow and an IDataReader. These
        /// are writable statics, so reassigning one changes the lookup for every instance in the
        /// process. A name missing from the result set makes GetFrom throw.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldType = "Type";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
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
        /// <summary>
        /// The backing fields start as null, so a default-constructed entity, or one built from an
        /// empty table, reports null for every property until GetFrom or a setter fills it.
        /// </summary>
        private int? _Id;
        private string _Code;
        private string _Name;
        private int? _Type;
        private int? _Enabled;
        private int? _DeletionStateCode;
        private int? _SortCode;
        private string _Description;
        private DateTime? _CreateOn;
        private string _CreateUserId;
        private string _CreateBy;
        private DateTime? _ModifiedOn;
        private string _ModifiedUserId;
        private string _ModifiedBy;

        /// <summary>
        /// Leaves every property null until it is set.
        /// </summary>
        public IDTypeEntity()
        {
        }

        /// <summary>
        /// Fills all fourteen properties from the row at once. A null row, or a row without any one
        /// of the named columns, throws here, so the caller never receives the object.
        /// </summary>
        public IDTypeEntity(System.Data.DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record, so the caller must already have advanced it with
        /// Read(). Nothing here moves the reader forward or closes it.
        /// </summary>
        public IDTypeEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// The result of GetSingle is discarded. With a null or empty table this constructor still
        /// succeeds and yields an entity whose properties are all null, not a null reference.
        /// </summary>
        public IDTypeEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Fills this instance from the first row only and returns it. For a null or zero-row table
        /// it returns null and leaves every property untouched. Example: with a three-row table the
        /// entity ends up holding row 0, and rows 1 and 2 are ignored.
        /// </summary>
        public IDTypeEntity GetSingle(System.Data.DataTable dataTable)
        {
            if ((dataTable == null) || (dataTable.Rows.Count == 0))
            {
                return null;
            }
            foreach (DataRow row in dataTable.Rows)
            {
                this.GetFrom(row);
                // Stops after the first row; without the break, each later row would overwrite the
                // properties and the entity would end up holding the last row.
                break;
            }
            return this;
        }

        /// <summary>
        /// Builds a new entity for each row through the DataRow constructor, so the instance it is
        /// called on is not changed. An empty table gives an empty list; a null table throws when
        /// Rows is read.
        /// </summary>
        public List<IDTypeEntity> GetList(DataTable dataTable)
        {
            List<IDTypeEntity> list = new List<IDTypeEntity>();
            foreach (DataRow row in dataTable.Rows)
            {
                IDTypeEntity model = new IDTypeEntity(row);
                list.Add(model);
            }
            return list;
        }

         /// <summary>
         /// Copies each column into its property with the matching converter: ConvertToInt for the
         /// int? columns, ConvertToString for text and ConvertToDateTime for the two timestamps.
         /// Every property is overwritten, so calling this on a populated entity replaces all
         /// earlier values. Returning this lets callers chain the call.
         /// </summary>
         public IDTypeEntity GetFrom(System.Data.DataRow dataRow)
        {
            this.Id = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Type = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldType]);
            this.Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Description = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            return this;
        }

        /// <summary>
        /// Uses the same column-to-property mapping as the DataRow overload, read from the reader's
        /// current record. The two overloads must stay in step whenever a column is added or
        /// renamed.
        /// </summary>
        public IDTypeEntity GetFrom(IDataReader dataReader)
        {
            this.Id = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Type = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldType]);
            this.Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Description = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            return this;
        }

        /// <summary>
        /// Each property passes straight through to its backing field. Its ColumnAttribute pairs a
        /// column name, which matches the corresponding Field* string, with a second descriptive
        /// string.
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                this._Id = value;
            }
        }

        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get
            {
                return this._Code;
            }
            set
            {
                this._Code = value;
            }
        }

        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                this._Name = value;
            }
        }

        [ColumnAttribute("Type", "类型")]
        public int? Type
        {
            get
            {
                return this._Type;
            }
            set
            {
                this._Type = value;
            }
        }

        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get
            {
                return this._Enabled;
            }
            set
            {
                this._Enabled = value;
            }
        }

        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return this._DeletionStateCode;
            }
            set
            {
                this._DeletionStateCode = value;
            }
        }

        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
                return this._SortCode;
            }
            set
            {
                this._SortCode = value;
            }
        }

        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }

        /// <summary>
        /// CreateOn and ModifiedOn are nullable DateTime values, and null remains possible after
        /// GetFrom, depending on what ConvertToDateTime returns.
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return this._CreateOn;
            }
            set
            {
                this._CreateOn = value;
            }
        }

        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return this._CreateUserId;
            }
            set
            {
                this._CreateUserId = value;
            }
        }

        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return this._CreateBy;
            }
            set
            {
                this._CreateBy = value;
            }
        }

        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return this._ModifiedOn;
            }
            set
            {
                this._ModifiedOn = value;
            }
        }

        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return this._ModifiedUserId;
            }
            set
            {
                this._ModifiedUserId = value;
            }
        }

        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return this._ModifiedBy;
            }
            set
            {
                this._ModifiedBy = value;
            }
        }
    }
}
