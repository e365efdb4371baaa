/*
 * Holds one row of the t_SaleTicket_kind table as a serializable object with sixteen properties,
 * and fills it from ADO.NET sources. Each property sits on a private backing field and carries a
 * ColumnAttribute naming its column. The static Field* strings hold the same names and act as the
 * keys GetFrom uses to index a DataRow or IDataReader. The constructors are thin entry points: a
 * DataRow or reader goes straight to the matching GetFrom overload, while a DataTable goes through
 * GetSingle, which reads only its first row. GetList builds a separate new entity per row and
 * leaves the instance it is called on unchanged.
 */
using System;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tSaleTicketkindEntity
    /// </summary>
    [Serializable]
    public class tSaleTicketkindEntity : BaseEntity
    {
        #region 构造函数

        /// <summary>
        /// Leaves every property null; callers set values themselves or later call GetFrom or
        /// GetSingle on this instance.
        /// </summary>
        public tSaleTicketkindEntity()
        {
        }

        /// <summary>
        /// Copies all sixteen columns from the row through GetFrom(DataRow). The row must contain
        /// every column named by the Field* strings, since the DataRow indexer throws
        /// ArgumentException for an unknown column name.
        /// </summary>
        public tSaleTicketkindEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record, so the caller must already have called Read and got
        /// true; this constructor does not advance the reader. Called inside a while
        /// (reader.Read()) loop, it yields one entity per record.
        /// </summary>
        public tSaleTicketkindEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// The return value of GetSingle is ignored here. For a null or empty table, GetSingle
        /// returns null before touching any field, so the new entity keeps all properties null
        /// rather than the constructor yielding null. With a three-row table, only the first row is
        /// read.
        /// </summary>
        public tSaleTicketkindEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }
        
        #endregion

        #region 数据库表对应的属性

        /// <summary>
        /// Table name for this entity, kept as a static string beside the column-name constants.
        /// </summary>
        [NonSerialized]
        public static string TableName = @"t_SaleTicket_kind";
        #region 公共属性
        private int? id;
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        private string name;
        [ColumnAttribute("Name", "Name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        private string code;
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get
            {
                return code;
            }
            set
            {
                code = value;
            }
        }

        private string buildCode;
        [ColumnAttribute("BuildCode", "机器打印批次号")]
        public string BuildCode
        {
            get
            {
                return buildCode;
            }
            set
            {
                buildCode = value;
            }
        }

        /// <summary>
        /// The backing field is named kindNo, while the property and the column are both Kind_no.
        /// GetFrom reads through FieldKind_no, so the column spelling is what matters.
        /// </summary>
        private int? kindNo;
        [ColumnAttribute("Kind_no", "票类")]
        public int? Kind_no
        {
            get
            {
                return kindNo;
            }
            set
            {
                kindNo = value;
            }
        }

        private int? imaxno;
        [ColumnAttribute("Imaxno", "最大流水号")]
        public int? Imaxno
        {
            get
            {
                return imaxno;
            }
            set
            {
                imaxno = value;
            }
        }

        private int? enabled;
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        private int? deletionStateCode;
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return deletionStateCode;
            }
            set
            {
                deletionStateCode = value;
            }
        }

        private int? sortCode;
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
                return sortCode;
            }
            set
            {
                sortCode = value;
            }
        }

        private string description;
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        private DateTime? createOn;
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return createOn;
            }
            set
            {
                createOn = value;
            }
        }

        private string createUserId;
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return createUserId;
            }
            set
            {
                createUserId = value;
            }
        }

        private string createBy;
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return createBy;
            }
            set
            {
                createBy = value;
            }
        }

        private DateTime? modifiedOn;
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return modifiedOn;
            }
            set
            {
                modifiedOn = value;
            }
        }

        private string modifiedUserId;
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return modifiedUserId;
            }
            set
            {
                modifiedUserId = value;
            }
        }

        private string modifiedBy;
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return modifiedBy;
            }
            set
            {
                modifiedBy = value;
            }
        }
        #endregion

        /// <summary>
        /// Column keys used by both GetFrom overloads; each must equal the column name in the
        /// result set. Renaming one here changes which column is read. Because these are assignable
        /// statics, a change at runtime affects every instance.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldBuildCode = "BuildCode";
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        [NonSerialized]
        public static string FieldImaxno = "Imaxno";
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
        #endregion

        #region 扩展功能

        #region 取得单个实体类 - GetSingle(DataTable dataTable)
        /// <summary>
        /// 取得单个实体类 - GetSingle(DataTable dataTable)
        /// </summary>
        /// <returns>tSaleTicketkindEntity</returns>
        public tSaleTicketkindEntity GetSingle(DataTable dataTable)
        {
            // Null and zero-row tables both return null instead of an entity, so callers of this
            // method must check the result. This instance is left untouched in that case.
            if (null == dataTable || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // The loop with an immediate break reads just the first row and ignores any later
            // rows. For example, a three-row table fills this instance from row 0 only.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }
            // Returns this same instance rather than a new one, so the caller and this object
            // share the filled values.
            return this;
        }
        #endregion

        #region 取得实体类集合 - List<tSaleTicketkindEntity> GetList(DataTable dataTable)
        /// <summary>
        /// 取得实体类集合 - List<tSaleTicketkindEntity> GetList(DataTable dataTable)
        /// </summary>
        /// <returns>List<tSaleTicketkindEntity></returns>
        public System.Collections.Generic.List<tSaleTicketkindEntity> GetList(DataTable dataTable)
        {
            // A fresh list is built on each call. A table with no rows gives an empty list, never
            // null.
            System.Collections.Generic.List<tSaleTicketkindEntity> tSaleTicketkindEntityList = new System.Collections.Generic.List<tSaleTicketkindEntity>();

            // No null check is made on dataTable here, so a null table throws
            // NullReferenceException when Rows is read. Unlike with GetSingle, callers must pass a
            // table.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row becomes a new entity through the DataRow constructor. The items are
                // therefore independent of each other and of this instance, and list order follows
                // the table's row order.
                tSaleTicketkindEntityList.Add(new tSaleTicketkindEntity(dataRow));
            }
            return tSaleTicketkindEntityList;
        }
        #endregion


        #region 从DataRow中获取实体类 - GetFrom(DataRow dataRow)
        /// <summary>
        /// 从dataRow中获取实体类
        /// </summary>
        /// <returns>tSaleTicketkindEntity</returns>
        public tSaleTicketkindEntity GetFrom(DataRow dataRow)
        {
            // Assigns every property from the column of the same name, overwriting any earlier
            // value, including values from a previous GetFrom call. The BaseBusinessLogic helpers
            // turn the raw object from the row into the property's type: integer columns go to
            // ConvertToInt, the two date columns to ConvertToDateTime, and the rest to
            // ConvertToString.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[tSaleTicketkindEntity.FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[tSaleTicketkindEntity.FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[tSaleTicketkindEntity.FieldCode]);
            BuildCode = BaseBusinessLogic.ConvertToString(dataRow[tSaleTicketkindEntity.FieldBuildCode]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[tSaleTicketkindEntity.FieldKind_no]);
            Imaxno = BaseBusinessLogic.ConvertToInt(dataRow[tSaleTicketkindEntity.FieldImaxno]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tSaleTicketkindEntity.FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tSaleTicketkindEntity.FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tSaleTicketkindEntity.FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[tSaleTicketkindEntity.FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tSaleTicketkindEntity.FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tSaleTicketkindEntity.FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tSaleTicketkindEntity.FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tSaleTicketkindEntity.FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tSaleTicketkindEntity.FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tSaleTicketkindEntity.FieldModifiedBy]);
            // Returning this allows chaining, such as new tSaleTicketkindEntity().GetFrom(row).
            return this;
        }
        #endregion
        #region 从IDataReader中获取实体类 - GetFrom(IDataReader dataReader)
        /// <summary>
        /// 从IDataReader中获取实体类
        /// </summary>
        /// <returns>tSaleTicketkindEntity</returns>
        public tSaleTicketkindEntity GetFrom(IDataReader dataReader)
        {
            // Same mapping as the DataRow overload, column for column, but read from the reader's
            // current record. The two overloads must be kept in step when a column is added or
            // removed.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[tSaleTicketkindEntity.FieldId]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[tSaleTicketkindEntity.FieldName]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[tSaleTicketkindEntity.FieldCode]);
            BuildCode = BaseBusinessLogic.ConvertToString(dataReader[tSaleTicketkindEntity.FieldBuildCode]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[tSaleTicketkindEntity.FieldKind_no]);
            Imaxno = BaseBusinessLogic.ConvertToInt(dataReader[tSaleTicketkindEntity.FieldImaxno]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tSaleTicketkindEntity.FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tSaleTicketkindEntity.FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tSaleTicketkindEntity.FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[tSaleTicketkindEntity.FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tSaleTicketkindEntity.FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tSaleTicketkindEntity.FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tSaleTicketkindEntity.FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tSaleTicketkindEntity.FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tSaleTicketkindEntity.FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tSaleTicketkindEntity.FieldModifiedBy]);
            // Returns this instance. The reader's position is unchanged, so the caller moves on by
            // calling Read.
            return this;
        }
        #endregion
        #endregion
    }
}
