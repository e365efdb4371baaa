/*
 * Maps one row of the dept table onto a serializable object with sixteen properties. Public static
 * strings name each column. Two GetFrom overloads, one for a DataRow and one for an IDataReader,
 * fetch every column by those names and convert it with BaseBusinessLogic helpers chosen by
 * property type. Every constructor except the parameterless one runs one of these overloads; the
 * DataTable form goes through GetSingle, which reads only the first row. GetList turns a whole
 * table into a list of new instances, leaving the receiver unchanged.
 */
namespace DotNet.Business.OneCard
{
    using System;
    using System.Collections.Generic;
    using System.Data;

    /// <summary>
    /// Instances can be serialized; the static column names are shared by the class and are not
    /// stored per instance.
    /// </summary>
    [Serializable]
    public class deptEntity : BaseEntity
    {
        /// <summary>
        /// Not read anywhere in this class; it is published for callers.
        /// </summary>
        [NonSerialized]
        public static string TableName = "dept";
        /// <summary>
        /// Each of these column keys is used by both GetFrom overloads. Because the fields are
        /// public and writable, changing one affects every dept entity loaded afterwards, and a key
        /// that is not present in the source makes loading throw.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldDeptdesc = "Deptdesc";
        [NonSerialized]
        public static string FieldAddress = "Address";
        [NonSerialized]
        public static string FieldSuperid = "Superid";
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
        /// <summary>
        /// All backing fields default to null, which is what callers see before a GetFrom or after
        /// construction from an empty table.
        /// </summary>
        private int? _Id;
        private string _Code;
        private string _Name;
        private string _Deptdesc;
        private string _Address;
        private int? _Superid;
        private int? _SortCode;
        private int? _DeletionStateCode;
        private int? _Enabled;
        private string _Description;
        private DateTime? _CreateOn;
        private string _CreateUserId;
        private string _CreateBy;
        private DateTime? _ModifiedOn;
        private string _ModifiedUserId;
        private string _ModifiedBy;

        /// <summary>
        /// Creates an entity whose properties are all null.
        /// </summary>
        public deptEntity()
        {
        }

        /// <summary>
        /// Populates the entity from the row. If the row is null or lacks one of the sixteen named
        /// columns, the exception escapes the constructor and no instance reaches the caller.
        /// </summary>
        public deptEntity(System.Data.DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Uses whatever record the reader is positioned on, so Read() must already have returned
        /// true. This constructor neither advances the reader nor disposes it.
        /// </summary>
        public deptEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// The value GetSingle returns is ignored here. A null or zero-row table therefore still
        /// produces a non-null entity, with every property left null.
        /// </summary>
        public deptEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// Copies the first row into this instance and returns this. It returns null, with no
        /// property changed, when the table is null or has no rows. Example: for a table whose rows
        /// hold Id 7 and Id 9, Id becomes 7 and the second row is never read.
        /// </summary>
        public deptEntity GetSingle(System.Data.DataTable dataTable)
        {
            if ((dataTable == null) || (dataTable.Rows.Count == 0))
            {
                return null;
            }
            foreach (DataRow row in dataTable.Rows)
            {
                this.GetFrom(row);
                // Ends the loop after one row; removing the break would let every subsequent row
                // overwrite the fields, leaving the last row's values.
                break;
            }
            return this;
        }

        /// <summary>
        /// Creates one new entity for each row through the DataRow constructor, in table order. The
        /// receiver is only used to make the call. Zero rows give an empty list; a null table
        /// throws on the Rows access.
        /// </summary>
        public List<deptEntity> GetList(DataTable dataTable)
        {
            List<deptEntity> list = new List<deptEntity>();
            foreach (DataRow row in dataTable.Rows)
            {
                deptEntity model = new deptEntity(row);
                list.Add(model);
            }
            return list;
        }


        /// <summary>
        /// Overwrites all sixteen properties, so earlier values never survive a reload. Int-typed
        /// columns such as Id, Superid, SortCode, DeletionStateCode and Enabled go through
        /// ConvertToInt, text columns through ConvertToString and the two timestamps through
        /// ConvertToDateTime. Lookup is by column name, so the order of columns in the source row
        /// does not matter. Returning this allows the call to be chained.
        /// </summary>
        public deptEntity GetFrom(System.Data.DataRow dataRow)
        {
            this.Id = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Deptdesc = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldDeptdesc]);
            this.Address = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldAddress]);
            this.Superid = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldSuperid]);
            this.SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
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
        /// Mirrors the DataRow overload for the reader's current record. Both lists of assignments
        /// have to change together whenever a column is added, removed or retyped.
        /// </summary>
        public deptEntity GetFrom(IDataReader dataReader)
        {
            this.Id = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Deptdesc = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldDeptdesc]);
            this.Address = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldAddress]);
            this.Superid = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldSuperid]);
            this.SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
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
        /// Properties are plain get/set wrappers over the backing fields. The first ColumnAttribute
        /// argument matches the corresponding Field* name; the second is a descriptive string.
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

        [ColumnAttribute("Deptdesc", "描述")]
        public string Deptdesc
        {
            get
            {
                return this._Deptdesc;
            }
            set
            {
                this._Deptdesc = value;
            }
        }

        [ColumnAttribute("Address", "地址")]
        public string Address
        {
            get
            {
                return this._Address;
            }
            set
            {
                this._Address = value;
            }
        }

        /// <summary>
        /// Superid is an int?, filled by ConvertToInt like Id.
        /// </summary>
        [ColumnAttribute("Superid", "上级部门")]
        public int? Superid
        {
            get
            {
                return this._Superid;
            }
            set
            {
                this._Superid = value;
            }
        }

        [ColumnAttribute("SortCode", "顺序码")]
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
        /// The timestamps are nullable, so consumers must handle null as with every other property
        /// here.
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
