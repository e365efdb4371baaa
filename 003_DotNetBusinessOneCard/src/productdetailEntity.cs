/*
 * Turns one row of the product_detail table (package-ticket details) into an object with nullable
 * typed properties, and exposes the table and column names as public static strings. Each detail
 * row carries a ParentID pointing to a master record, plus a consumption item, an allowed entry
 * count and a consumption price. Data enters through two GetFrom overloads, one for a DataRow and
 * one for an IDataReader's current record; both read the same seventeen columns by name. GetSingle
 * loads the current instance from a table's first row, GetList builds a new instance per row, and
 * the constructors forward to these loaders.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// productdetailEntity
    /// 套票明细表
    /// </summary>
    [Serializable]
    public class productdetailEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null until it is assigned or one of the GetFrom overloads runs.
        /// </summary>
        public productdetailEntity()
        {
        }

        /// <summary>
        /// Loads the row during construction. The row's table must have every column named in the
        /// Field* statics, since DataRow throws on an unknown column name.
        /// </summary>
        public productdetailEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record only; the caller must already have called Read(). The
        /// reader's position and open state are left as they were.
        /// </summary>
        public productdetailEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// Goes through GetSingle and drops its result, so a null or empty table gives an entity
        /// with every property null rather than a null reference.
        /// </summary>
        public productdetailEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        #region public productdetailEntity GetSingle(DataTable dataTable)
        /// <summary>
        /// Loads this instance from the first row and returns it. With 5 rows, only Rows[0] is read
        /// and the loop stops at break. A null or row-less table returns null without changing
        /// anything, which callers must handle.
        /// </summary>
        public productdetailEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0) return null;
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }
            return this;
        }
        #endregion
        #region public List<productdetailEntity> GetList(DataTable dataTable)
        /// <summary>
        /// Returns one new entity per row, in the table's row order, each built through the DataRow
        /// constructor; the receiving instance is neither read nor changed. An empty table gives an
        /// empty list. For a master record with 4 detail rows selected into a table, the result
        /// holds 4 entities that share the same ParentID.
        /// </summary>
        public List<productdetailEntity> GetList(DataTable dataTable)
        {
            List<productdetailEntity> ls = new List<productdetailEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                ls.Add(new productdetailEntity(dataRow));
            }
            return ls;
        }
        #endregion


        #region public productdetailEntity GetFrom(DataRow dataRow)
        /// <summary>
        /// Overwrites all seventeen properties from the row and returns this. Each value goes
        /// through the BaseBusinessLogic converter for its property's type: int for the keys and
        /// counts, decimal for PosPrice, DateTime for the timestamps, and string otherwise.
        /// </summary>
        public productdetailEntity GetFrom(DataRow dataRow)
        {
            this.id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.ParentID = BaseBusinessLogic.ConvertToInt(dataRow[FieldParentID]);
            this.PosItem = BaseBusinessLogic.ConvertToInt(dataRow[FieldPosItem]);
            this.Allowtimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowtimes]);
            this.PosPrice = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPosPrice]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            return this;
        }

        /// <summary>
        /// Same column-to-property mapping as the DataRow overload; the two must be kept in step
        /// when columns change, or entities loaded from a reader and from a DataRow will differ.
        /// </summary>
        public productdetailEntity GetFrom(IDataReader dataReader)
        {
            this.id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.ParentID = BaseBusinessLogic.ConvertToInt(dataReader[FieldParentID]);
            this.PosItem = BaseBusinessLogic.ConvertToInt(dataReader[FieldPosItem]);
            this.Allowtimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowtimes]);
            this.PosPrice = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPosPrice]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            return this;
        }
        #endregion

        #region 属性

        /// <summary>
        /// Primary key of the detail row; null until assigned or loaded.
        /// </summary>
        private int? id;
        /// <summary>
        /// 主键
        ///</summary>
        [ColumnAttribute("Id", "主键")]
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

        private string code;
        /// <summary>
        /// 编号
        ///</summary>
        [ColumnAttribute("Code", "编号")]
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

        private string name;
        /// <summary>
        /// 名称
        ///</summary>
        [ColumnAttribute("Name", "名称")]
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
        /// Id of the master record this detail belongs to, typed int? like the Id keys in this
        /// entity. It is the only link between a detail row and its parent, and nothing here checks
        /// that the parent exists.
        /// </summary>
        private int? parentid;
        /// <summary>
        /// 主表ID
        ///</summary>
        [ColumnAttribute("ParentID", "主表ID")]
        public int? ParentID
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

        /// <summary>
        /// Consumption item, held as an int? key.
        /// </summary>
        private int? positem;
        /// <summary>
        /// 消费项目
        ///</summary>
        [ColumnAttribute("PosItem", "消费项目")]
        public int? PosItem
        {
            get
            {
                return this.positem;
            }
            set
            {
                this.positem = value;
            }
        }

        /// <summary>
        /// Number of entries allowed for this item, as int?. A null value and 0 are distinct here,
        /// so code reading it must decide how to treat null.
        /// </summary>
        private int? allowtimes;
        /// <summary>
        /// 准入次数
        ///</summary>
        [ColumnAttribute("Allowtimes", "准入次数")]
        public int? Allowtimes
        {
            get
            {
                return this.allowtimes;
            }
            set
            {
                this.allowtimes = value;
            }
        }

        /// <summary>
        /// Consumption price as decimal?, so money amounts keep exact decimal digits; it is read
        /// with ConvertToDecimal in both loaders.
        /// </summary>
        private decimal? posprice;
        /// <summary>
        /// 消费价格
        ///</summary>
        [ColumnAttribute("PosPrice", "消费价格")]
        public decimal? PosPrice
        {
            get
            {
                return this.posprice;
            }
            set
            {
                this.posprice = value;
            }
        }

        private int? sortcode;
        /// <summary>
        /// 顺序码
        ///</summary>
        [ColumnAttribute("SortCode", "顺序码")]
        public int? SortCode
        {
            get
            {
                return this.sortcode;
            }
            set
            {
                this.sortcode = value;
            }
        }

        /// <summary>
        /// Deletion flag stored as an integer rather than a bool; Enabled below is stored the same
        /// way, and the meaning of each value comes from the wider program.
        /// </summary>
        private int? deletionstatecode;
        /// <summary>
        /// 删除标记
        ///</summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return this.deletionstatecode;
            }
            set
            {
                this.deletionstatecode = value;
            }
        }

        private int? enabled;
        /// <summary>
        /// 有效
        ///</summary>
        [ColumnAttribute("Enabled", "有效")]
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

        private string description;
        /// <summary>
        /// 备注
        ///</summary>
        [ColumnAttribute("Description", "备注")]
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
        /// Creation and modification audit fields are plain values here; nothing in this class
        /// fills them in, so whoever saves the entity must set them.
        /// </summary>
        private DateTime? createon;
        /// <summary>
        /// 创建日期
        ///</summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                return this.createon;
            }
            set
            {
                this.createon = value;
            }
        }

        private string createuserid;
        /// <summary>
        /// 创建用户主键
        ///</summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return this.createuserid;
            }
            set
            {
                this.createuserid = value;
            }
        }

        private string createby;
        /// <summary>
        /// 创建用户
        ///</summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return this.createby;
            }
            set
            {
                this.createby = value;
            }
        }

        private DateTime? modifiedon;
        /// <summary>
        /// 修改日期
        ///</summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return this.modifiedon;
            }
            set
            {
                this.modifiedon = value;
            }
        }

        private string modifieduserid;
        /// <summary>
        /// 修改用户主键
        ///</summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return this.modifieduserid;
            }
            set
            {
                this.modifieduserid = value;
            }
        }

        private string modifiedby;
        /// <summary>
        /// 修改用户
        ///</summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return this.modifiedby;
            }
            set
            {
                this.modifiedby = value;
            }
        }
        #endregion

        #region 表名、列名

        /// <summary>
        /// The table and column names are public, static, writable and shared by all instances.
        /// Both GetFrom overloads index rows and readers with these strings, so changing one at
        /// runtime redirects every later load to a different column.
        /// </summary>
        [NonSerialized]
        public static string TableName = "product_detail";
        /// <summary>
        /// 主键
        ///</summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// 编号
        ///</summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// 名称
        ///</summary>
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// 主表ID
        ///</summary>
        [NonSerialized]
        public static string FieldParentID = "ParentID";
        /// <summary>
        /// 消费项目
        ///</summary>
        [NonSerialized]
        public static string FieldPosItem = "PosItem";
        /// <summary>
        /// 准入次数
        ///</summary>
        [NonSerialized]
        public static string FieldAllowtimes = "Allowtimes";
        /// <summary>
        /// 消费价格
        ///</summary>
        [NonSerialized]
        public static string FieldPosPrice = "PosPrice";
        /// <summary>
        /// 顺序码
        ///</summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// 删除标记
        ///</summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// 有效
        ///</summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 备注
        ///</summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// 创建日期
        ///</summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// 创建用户主键
        ///</summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// 创建用户
        ///</summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// 修改日期
        ///</summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// 修改用户主键
        ///</summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// 修改用户
        ///</summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        #endregion
    }
}
