/*
 * Turns one row of the Product table into an object with nullable typed properties, and exposes
 * the table and column names as public static strings. Data comes in either from a DataRow or from
 * an IDataReader positioned on a record. Both GetFrom overloads read the same eighteen columns by
 * name through the Field* strings, converting each value with a BaseBusinessLogic helper that
 * matches the property's type. GetSingle and GetList build on GetFrom: GetSingle fills the current
 * instance from a table's first row, and GetList makes one new instance per row. The constructors
 * only forward to these loaders, so an entity can be built in one step from whichever source the
 * caller holds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ProductEntity
    /// 产品表
    /// </summary>
    [Serializable]
    public class ProductEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null, for callers that fill the entity by hand or call one of the
        /// GetFrom overloads later.
        /// </summary>
        public ProductEntity()
        {
        }

        /// <summary>
        /// Copies the row's values during construction. The row's table must contain every column
        /// named by the Field* strings, because DataRow throws when asked for a column it does not
        /// have.
        /// </summary>
        public ProductEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads only the reader's current record, so the caller must already have called Read()
        /// and got true. The reader is neither advanced nor closed here.
        /// </summary>
        public ProductEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// Delegates to GetSingle and ignores its return value. A null or empty table therefore
        /// leaves all properties null, instead of producing a null reference, since a constructor
        /// cannot return null.
        /// </summary>
        public ProductEntity(DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }

        #region public ProductEntity GetSingle(DataTable dataTable)
        /// <summary>
        /// Fills this instance from the first row only and returns it. A table of 3 rows yields the
        /// values of Rows[0] and ignores the other two; the loop with break is just a way of
        /// reaching that first row. When the table is null or has no rows, it returns null and
        /// leaves every property unchanged, so callers that use the return value must check for
        /// null.
        /// </summary>
        public ProductEntity GetSingle(DataTable dataTable)
        {
            // The null test comes first, so Rows is never touched on a null table.
            if (dataTable == null || dataTable.Rows.Count == 0) return null;
            foreach (DataRow dataRow in dataTable.Rows)
            {
                this.GetFrom(dataRow);
                break;
            }
            return this;
        }
        #endregion
        #region public List<ProductEntity> GetList(DataTable dataTable)
        /// <summary>
        /// Creates a new entity for each row through the DataRow constructor, in row order. It
        /// never reads or changes the instance it is called on. A table with 3 rows gives a list of
        /// 3 independent entities; an empty table gives an empty list.
        /// </summary>
        public List<ProductEntity> GetList(DataTable dataTable)
        {
            List<ProductEntity> ls = new List<ProductEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                ls.Add(new ProductEntity(dataRow));
            }
            return ls;
        }
        #endregion


        #region public ProductEntity GetFrom(DataRow dataRow)
        /// <summary>
        /// Overwrites all eighteen properties from the row, looking each column up by the name held
        /// in the matching Field* static, and returns this so calls can be chained. The first three
        /// assignments write backing fields directly while the rest go through properties; both
        /// routes end in the same fields because the setters do nothing else.
        /// </summary>
        public ProductEntity GetFrom(DataRow dataRow)
        {
            this.id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.ProductDest = BaseBusinessLogic.ConvertToString(dataRow[FieldProductDest]);
            this.Ticket_kindID = BaseBusinessLogic.ConvertToInt(dataRow[FieldTicket_kindID]);
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            this.AddMoney1 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAddMoney1]);
            this.AddMoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAddMoney2]);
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
        /// Mirrors the DataRow overload column for column. A column added to this entity must be
        /// added to both methods, or entities loaded from a reader will differ from those loaded
        /// from a DataRow.
        /// </summary>
        public ProductEntity GetFrom(IDataReader dataReader)
        {
            this.id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.ProductDest = BaseBusinessLogic.ConvertToString(dataReader[FieldProductDest]);
            this.Ticket_kindID = BaseBusinessLogic.ConvertToInt(dataReader[FieldTicket_kindID]);
            this.Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            this.AddMoney1 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAddMoney1]);
            this.AddMoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAddMoney2]);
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
        /// Primary key, as a nullable int. It stays null on an entity built with the empty
        /// constructor until it is assigned or loaded.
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
        /// 产品编号
        ///</summary>
        [ColumnAttribute("Code", "产品编号")]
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
        /// 产品名称
        ///</summary>
        [ColumnAttribute("Name", "产品名称")]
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
        /// Free-text product description, read as a string. It is kept separate from Description,
        /// which holds a general remark.
        /// </summary>
        private string productdest;
        /// <summary>
        /// 商品描述
        ///</summary>
        [ColumnAttribute("ProductDest", "商品描述")]
        public string ProductDest
        {
            get
            {
                return this.productdest;
            }
            set
            {
                this.productdest = value;
            }
        }

        /// <summary>
        /// Key of the card type this product maps to, kept as a plain int?; nothing in this class
        /// checks that it refers to an existing record.
        /// </summary>
        private int? ticket_kindid;
        /// <summary>
        /// 对应卡类
        ///</summary>
        [ColumnAttribute("Ticket_kindID", "对应卡类")]
        public int? Ticket_kindID
        {
            get
            {
                return this.ticket_kindid;
            }
            set
            {
                this.ticket_kindid = value;
            }
        }

        /// <summary>
        /// Price and the two top-up amounts below are decimal?, so money keeps exact decimal
        /// digits; each is read with ConvertToDecimal in both loaders.
        /// </summary>
        private decimal? price;
        /// <summary>
        /// 商品价格
        ///</summary>
        [ColumnAttribute("Price", "商品价格")]
        public decimal? Price
        {
            get
            {
                return this.price;
            }
            set
            {
                this.price = value;
            }
        }

        /// <summary>
        /// Amount credited to the principal wallet. It is held apart from AddMoney2, which feeds
        /// the amusement-money wallet; this class never adds either amount to Price or to the
        /// other.
        /// </summary>
        private decimal? addmoney1;
        /// <summary>
        /// 本金钱包充值金额
        ///</summary>
        [ColumnAttribute("AddMoney1", "本金钱包充值金额")]
        public decimal? AddMoney1
        {
            get
            {
                return this.addmoney1;
            }
            set
            {
                this.addmoney1 = value;
            }
        }

        private decimal? addmoney2;
        /// <summary>
        /// 游乐金钱包充值金额
        ///</summary>
        [ColumnAttribute("AddMoney2", "游乐金钱包充值金额")]
        public decimal? AddMoney2
        {
            get
            {
                return this.addmoney2;
            }
            set
            {
                this.addmoney2 = value;
            }
        }

        /// <summary>
        /// Ordering value stored as int?; this class only carries it and does no sorting itself.
        /// </summary>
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
        /// Deletion flag stored as int? rather than bool, so what a given number means depends on
        /// the convention the rest of the program uses. Enabled below follows the same pattern.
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
        /// Creation and modification timestamps are read with ConvertToDateTime. Like the user
        /// fields around them, they are plain data here; nothing in this class fills them in
        /// automatically.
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

        /// <summary>
        /// User keys are kept as strings, unlike this table's own int? Id, so the two kinds of key
        /// are not interchangeable.
        /// </summary>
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
        /// The table and column names are public, static and writable, and every instance shares
        /// them. GetFrom looks up columns through these strings, so reassigning one at runtime
        /// changes which column every later load reads, for both the DataRow and the IDataReader
        /// path.
        /// </summary>
        [NonSerialized]
        public static string TableName = "Product";
        /// <summary>
        /// 主键
        ///</summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// 产品编号
        ///</summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// 产品名称
        ///</summary>
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// 商品描述
        ///</summary>
        [NonSerialized]
        public static string FieldProductDest = "ProductDest";
        /// <summary>
        /// 对应卡类
        ///</summary>
        [NonSerialized]
        public static string FieldTicket_kindID = "Ticket_kindID";
        /// <summary>
        /// 商品价格
        ///</summary>
        [NonSerialized]
        public static string FieldPrice = "Price";
        /// <summary>
        /// 本金钱包充值金额
        ///</summary>
        [NonSerialized]
        public static string FieldAddMoney1 = "AddMoney1";
        /// <summary>
        /// 游乐金钱包充值金额
        ///</summary>
        [NonSerialized]
        public static string FieldAddMoney2 = "AddMoney2";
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
