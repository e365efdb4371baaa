/*
 * Builds in-memory records for the AreaAdmin table from ADO.NET data and holds them as a
 * serializable object with nullable typed properties. Each constructor passes its source to
 * GetFrom or GetSingle. Those methods read every column by the name held in a static Field* string
 * and convert it through the BaseBusinessLogic helpers. GetList applies the same DataRow mapping
 * to each row of a table. The static column names and TableName are shared by all instances, so
 * renaming a column means changing its Field* string, its Column attribute and both GetFrom
 * overloads together.
 */
namespace DotNet.Business.OneCard
{
    using DotNet.Utilities;
    using System;
    using System.Collections.Generic;
    using System.Data;

    [Serializable]
    public class AreaAdminEntity : BaseEntity
    {
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldKindtype = "Kindtype";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldParentid = "Parentid";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static bool keyIsIdentity = true;
        [NonSerialized]
        public static string TableName = "AreaAdmin";
        /// <summary>
        /// Backing fields, one per column. They start null, so an entity made with the
        /// parameterless constructor, or from a null or empty table, reports every value as unset
        /// until a property is assigned.
        /// </summary>
        private string code;
        private string createBy;
        private DateTime? createOn;
        private string createUserId;
        private int? deletionStateCode;
        private string description;
        private int? enabled;
        private int? id;
        private int? kindtype;
        private string modifiedBy;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string name;
        private string parentid;
        private int? sortCode;

        /// <summary>
        /// Leaves every property null so the caller can fill the entity by hand before saving it.
        /// </summary>
        public AreaAdminEntity()
        {
        }

        /// <summary>
        /// Fills all properties at once from a row that must contain every column named by the
        /// Field* strings.
        /// </summary>
        public AreaAdminEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// The reader must already be on a record, that is after Read returned true, because
        /// GetFrom reads the current record and never advances it.
        /// </summary>
        public AreaAdminEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// The value GetSingle returns is discarded here. A null or empty table therefore gives a
        /// live entity with all properties null, not a null reference.
        /// </summary>
        public AreaAdminEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// Copies the fifteen columns in a fixed order and returns this so the call can be chained.
        /// The DataRow indexer throws ArgumentException if a named column is absent from the table.
        /// </summary>
        public AreaAdminEntity GetFrom(DataRow dataRow)
        {
            // Each ConvertToInt result goes into new int?(...), which always has a value. After
            // this call Id, Kindtype, Enabled, DeletionStateCode and SortCode are never null, so a
            // HasValue test cannot tell whether the column held anything.
            this.Id = new int?(BaseBusinessLogic.ConvertToInt(dataRow[FieldId]));
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Kindtype = new int?(BaseBusinessLogic.ConvertToInt(dataRow[FieldKindtype]));
            this.Parentid = BaseBusinessLogic.ConvertToString(dataRow[FieldParentid]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.Enabled = new int?(BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]));
            this.DeletionStateCode = new int?(BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]));
            this.SortCode = new int?(BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]));
            // CreateOn and ModifiedOn take the converter's result directly rather than wrapping it
            // like the integer columns.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            return this;
        }

        /// <summary>
        /// Same column list and conversions as the DataRow overload, read from the reader's current
        /// record. Keep the two overloads matching when a column is added.
        /// </summary>
        public AreaAdminEntity GetFrom(IDataReader dataReader)
        {
            this.Id = new int?(BaseBusinessLogic.ConvertToInt(dataReader[FieldId]));
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Kindtype = new int?(BaseBusinessLogic.ConvertToInt(dataReader[FieldKindtype]));
            this.Parentid = BaseBusinessLogic.ConvertToString(dataReader[FieldParentid]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.Enabled = new int?(BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]));
            this.DeletionStateCode = new int?(BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]));
            this.SortCode = new int?(BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]));
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            return this;
        }

        /// <summary>
        /// Returns null for a null or empty table and leaves this instance untouched. Otherwise it
        /// fills this instance and returns it.
        /// </summary>
        public AreaAdminEntity GetSingle(DataTable dataTable)
        {
            if ((dataTable == null) || (dataTable.Rows.Count == 0))
            {
                return null;
            }
            // The break stops after the first row. For a table of three rows only Rows[0] is read
            // and the other two are ignored.
            foreach (DataRow row in dataTable.Rows)
            {
                this.GetFrom(row);
                break;
            }
            return this;
        }

        /// <summary>
        /// Never touches this instance's fields; it only builds new entities. The table must not be
        /// null, because Rows is read without a check. An empty table gives an empty list.
        /// </summary>
        public List<AreaAdminEntity> GetList(DataTable dataTable)
        {
            List<AreaAdminEntity> list = new List<AreaAdminEntity>();
            foreach (DataRow row in dataTable.Rows)
            {
                // Each row goes through the DataRow constructor and so through GetFrom. A row
                // missing any named column stops the whole list with an exception.
                list.Add(new AreaAdminEntity(row));
            }
            return list;
        }

        /// <summary>
        /// The first Column argument repeats the string in FieldId. Keep the attribute and the
        /// static name equal when renaming.
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            get
            {
                return this.id;
            }
            set
            {
                this.id = value;
            }
        }

        [Column("Code", "编号")]
        public string Code
        {
            get
            {
                return this.code;
            }
            set
            {
                this.code = value;
            }
        }

        [Column("Name", "名称")]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        /// <summary>
        /// Holds the integer from the Kindtype column. After GetFrom it is never null, for the
        /// reason given in GetFrom.
        /// </summary>
        [Column("Kindtype", "所属性质")]
        public int? Kindtype
        {
            get
            {
                return this.kindtype;
            }
            set
            {
                this.kindtype = value;
            }
        }

        /// <summary>
        /// Stored as text even though Id is an integer, so comparing it with another entity's Id
        /// needs a conversion.
        /// </summary>
        [Column("Parentid", "所属性质id")]
        public string Parentid
        {
            get
            {
                return this.parentid;
            }
            set
            {
                this.parentid = value;
            }
        }

        [Column("Description", "描述")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }

        /// <summary>
        /// Nullable here, but after either GetFrom it always holds whatever ConvertToInt produced
        /// for the Enabled column.
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        /// <summary>
        /// Like Enabled, it has a value after loading, and stays null only on entities built by
        /// hand or from an empty table.
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return this.deletionStateCode;
            }
            set
            {
                this.deletionStateCode = value;
            }
        }

        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
                return this.sortCode;
            }
            set
            {
                this.sortCode = value;
            }
        }

        /// <summary>
        /// The audit columns (CreateOn, CreateUserId and CreateBy, then the Modified trio) are read
        /// like the rest. Nothing in this class sets them automatically, so callers must assign
        /// them before saving.
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return this.createOn;
            }
            set
            {
                this.createOn = value;
            }
        }

        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return this.createUserId;
            }
            set
            {
                this.createUserId = value;
            }
        }

        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return this.createBy;
            }
            set
            {
                this.createBy = value;
            }
        }

        /// <summary>
        /// Filled from the ModifiedOn column by the same DateTime conversion used for CreateOn.
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return this.modifiedOn;
            }
            set
            {
                this.modifiedOn = value;
            }
        }

        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return this.modifiedUserId;
            }
            set
            {
                this.modifiedUserId = value;
            }
        }

        /// <summary>
        /// Last of the fifteen mapped columns, and the last one copied in both GetFrom overloads.
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return this.modifiedBy;
            }
            set
            {
                this.modifiedBy = value;
            }
        }
    }
}
