/*
 * Maps one row of the POSInStockSheetDetail table onto an object with one string, int? or
 * DateTime? property per column. It can build that object from a DataRow, from the current row of
 * an IDataReader, or from the first row of a DataTable. Every loading path ends in one of the two
 * GetFrom overloads. These look up each column by the name held in a static Field* string and
 * convert it with BaseBusinessLogic helpers: ConvertToString for text, ConvertToInt for the int?
 * columns and ConvertToDateTime for the two timestamps. GetSingle fills this instance from a
 * table, while GetList creates a fresh instance for each row.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.Data;using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// POSInStockSheetDetailEntity
    /// </summary>
    [Serializable]
    public class POSInStockSheetDetailEntity : BaseEntity
    {
        #region 属性
        /// <summary>
        /// Each backing field is reached only through its property. The Column attribute's name and
        /// the Field* string that GetFrom reads are separate literals, so renaming a column means
        /// changing both.
        /// </summary>
        private string id;
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]public string Id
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

        private string code;
        /// <summary>
        /// 编号
        /// </summary>
        [Column("Code", "编号")]public string Code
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

        private string name;
        /// <summary>
        /// 名称
        /// </summary>
        [Column("Name", "名称")]public string Name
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

        /// <summary>
        /// Stored as text and loaded with ConvertToString, the same way as Id and Code, not as an
        /// int like Kindno.
        /// </summary>
        private string mainID;
        /// <summary>
        /// 清单ID
        /// </summary>
        [Column("MainID", "清单ID")]public string MainID
        {
            get
            {
                return mainID;
            }
            set
            {
                mainID = value;
            }
        }

        /// <summary>
        /// Nullable int filled by ConvertToInt in both GetFrom overloads; Num below is handled the
        /// same way.
        /// </summary>
        private int? kindno;
        /// <summary>
        /// 采购商品ID
        /// </summary>
        [Column("Kindno", "采购商品ID")]public int? Kindno
        {
            get
            {
                return kindno;
            }
            set
            {
                kindno = value;
            }
        }

        /// <summary>
        /// Typed int? rather than a decimal type, so this property can hold only whole quantities.
        /// </summary>
        private int? num;
        /// <summary>
        /// 采购数量
        /// </summary>
        [Column("Num", "采购数量")]public int? Num
        {
            get
            {
                return num;
            }
            set
            {
                num = value;
            }
        }

        /// <summary>
        /// Held and read as plain text through ConvertToString; this class does not check the
        /// code's format.
        /// </summary>
        private string qrCode;
        /// <summary>
        /// 条码
        /// </summary>
        [Column("QrCode", "条码")]public string QrCode
        {
            get
            {
                return qrCode;
            }
            set
            {
                qrCode = value;
            }
        }

        private string description;
        /// <summary>
        /// 备注信息
        /// </summary>
        [Column("Description", "备注信息")]public string Description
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

        /// <summary>
        /// Held as int? rather than bool, so whatever integer the converter yields is kept as it
        /// is; DeletionStateCode below follows the same pattern.
        /// </summary>
        private int? enabled;
        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]public int? Enabled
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
        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]public int? DeletionStateCode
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
        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]public int? SortCode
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

        /// <summary>
        /// Nullable DateTime filled by ConvertToDateTime; ModifiedOn is read the same way, and this
        /// class sets neither of them on its own.
        /// </summary>
        private DateTime? createOn;
        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]public DateTime? CreateOn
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

        /// <summary>
        /// The user key is a string kept alongside CreateBy, which is a separate string column;
        /// ModifiedUserId and ModifiedBy pair up the same way.
        /// </summary>
        private string createUserId;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]public string CreateUserId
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
        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]public string CreateBy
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
        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]public DateTime? ModifiedOn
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
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]public string ModifiedUserId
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
        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]public string ModifiedBy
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

        #region CURD

        #region 实例构造器
        /// <summary>
        /// 构造
        /// </summary>
        public POSInStockSheetDetailEntity()
        {
        }
        #endregion

        #region 加载类实例数据 POSInStockSheetDetailEntity(DataRow dataRow)
        /// <summary>
        /// 加载类实例数据 POSInStockSheetDetailEntity(DataRow dataRow)
        /// </summary>
        /// <param name="dataRow">数据行</param>
        public POSInStockSheetDetailEntity(DataRow dataRow)
        {
            // Fills every property from the row by delegating to GetFrom(DataRow). The row must
            // contain all seventeen columns named by the Field* strings, because a missing name
            // makes the DataRow indexer throw an ArgumentException.
            GetFrom(dataRow);
        }
        #endregion 加载类实例数据 POSInStockSheetDetailEntity(DataRow dataRow)

        #region 加载类实例数据 POSInStockSheetDetailEntity(IDataReader dataReader)
        /// <summary>
        /// 加载单个实体
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public POSInStockSheetDetailEntity(IDataReader dataReader)
        {
            // Reads only the reader's current record and does not advance the reader. The caller
            // must already have called Read(), so building one entity per row means looping over
            // Read() outside this constructor.
            GetFrom(dataReader);
        }
        #endregion 加载类实例数据 POSInStockSheetDetailEntity(IDataReader dataReader)

        #region 加载类实例数据 POSInStockSheetDetailEntity(DataTable dataTable)
        /// <summary>
        /// 从一个DataTable表读取第一行数据
        /// </summary>
        /// <param name="dataTable">dataTable表</param>
        public POSInStockSheetDetailEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded. A null or empty table therefore still
            // yields a constructed entity whose properties all stay null, not a null reference.
            GetSingle(dataTable);
        }
        #endregion 加载类实例数据 POSInStockSheetDetailEntity(DataTable dataTable)

        #endregion

        #region 从一个DataTable表读取第一行数据POSInStockSheetDetailEntity GetSingle(DataTable dataTable)
        /// <summary>
        /// 从一个DataTable表读取第一行数据
        /// </summary>
        /// <param name="dataTable">dataTable表</param>
        /// <returns>单一表实体</returns>
        public POSInStockSheetDetailEntity GetSingle(DataTable dataTable)
        {
            // A null table, or one with no rows, returns null here and leaves this instance
            // untouched.
            if ((dataTable == null || dataTable.Rows.Count == 0))
            {
                return null;
            }
            // The immediate break means only the first row is read and later rows are ignored. For
            // example, a three-row table fills this instance from row 0 alone.
            foreach (DataRow __dataRowItem in dataTable.Rows)
            {
               GetFrom(__dataRowItem);
                break;
            }
            // Returns the same instance that was just filled, so any holder of this object sees
            // the new values.
            return this;
        }
        #endregion

        #region DataTable To List<POSInStockSheetDetailEntity> GetList(DataTable dataTable)
        /// <summary>
        /// DataTable To List<POSInStockSheetDetailEntity>
        /// </summary>
        /// <param name="dataTable">dataTable表</param>
        /// <returns>数据实体列表</returns>
        public List<POSInStockSheetDetailEntity> GetList(DataTable dataTable)
        {
            // Each row gets its own new entity through the DataRow constructor, so this instance's
            // own properties are neither read nor changed.
            List<POSInStockSheetDetailEntity> ls = new List<POSInStockSheetDetailEntity>();
            // The table must not be null, since Rows is read here without a check. A table with no
            // rows yields an empty list, and row order is kept, so list index 2 comes from row 2.
            foreach (DataRow __dataRowItem in dataTable.Rows)
            {
                ls.Add(new POSInStockSheetDetailEntity(__dataRowItem));
            }
            return ls;
        }
        #endregion

        #region 从一个DataRow读取一行数据实体POSInStockSheetDetailEntity GetFrom(DataRow dataRow)
        /// <summary>
        /// 从一个DataRow读取一行数据实体
        /// </summary>
        /// <param name="dataRow">dataRow</param>
        /// <returns>数据实体</returns>
        public POSInStockSheetDetailEntity GetFrom(DataRow dataRow)
        {
            // Every property is overwritten, so calling GetFrom on an already filled entity
            // replaces all seventeen values. Text columns go through ConvertToString, the int?
            // columns through ConvertToInt and the timestamps through ConvertToDateTime, and how
            // each treats DBNull is decided inside BaseBusinessLogic.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            MainID = BaseBusinessLogic.ConvertToString(dataRow[FieldMainID]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
            Num = BaseBusinessLogic.ConvertToInt(dataRow[FieldNum]);
            QrCode = BaseBusinessLogic.ConvertToString(dataRow[FieldQrCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this lets a caller create and fill an entity in one expression, such as
            // new POSInStockSheetDetailEntity().GetFrom(row).
            return this;
        }
        #endregion

        #region 从一个IDataReader读取一行数据实体POSInStockSheetDetailEntity GetFrom(IDataReader dataReader)
        /// <summary>
        /// 从一个IDataReader读取一行数据实体
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        /// <returns>数据实体</returns>
        public POSInStockSheetDetailEntity GetFrom(IDataReader dataReader)
        {
            // Uses the same column order and conversions as the DataRow overload. The reader's
            // indexer looks each name up in the current record, so the values come from whichever
            // row Read() last moved to.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            MainID = BaseBusinessLogic.ConvertToString(dataReader[FieldMainID]);
            Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
            Num = BaseBusinessLogic.ConvertToInt(dataReader[FieldNum]);
            QrCode = BaseBusinessLogic.ConvertToString(dataReader[FieldQrCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            return this;
        }
        #endregion

        #region 属性TableName,keyIsIdentity,Fields
        /// <summary>
        /// TableName
        /// </summary>
				[NonSerialized]public static string TableName = "POSInStockSheetDetail";
				/// <summary>
				/// Static and writable, like TableName and every Field* name, so assigning any of
				/// them changes the value for every instance. Changing a Field* string also changes
				/// which column both GetFrom overloads look up.
				/// </summary>
				[NonSerialized]public static bool keyIsIdentity = false;
        /// <summary>
        /// 字段：Id
        /// </summary>
        [NonSerialized]public static string FieldId = "Id";
        /// <summary>
        /// 字段：Code
        /// </summary>
        [NonSerialized]public static string FieldCode = "Code";
        /// <summary>
        /// 字段：Name
        /// </summary>
        [NonSerialized]public static string FieldName = "Name";
        /// <summary>
        /// 字段：MainID
        /// </summary>
        [NonSerialized]public static string FieldMainID = "MainID";
        /// <summary>
        /// 字段：Kindno
        /// </summary>
        [NonSerialized]public static string FieldKindno = "Kindno";
        /// <summary>
        /// 字段：QrCode
        /// </summary>
        [NonSerialized]public static string FieldQrCode = "QrCode";
        /// <summary>
        /// 字段：Description
        /// </summary>
        [NonSerialized]public static string FieldDescription = "Description";
        /// <summary>
        /// 字段：Enabled
        /// </summary>
        [NonSerialized]public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 字段：DeletionStateCode
        /// </summary>
        [NonSerialized]public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// 字段：SortCode
        /// </summary>
        [NonSerialized]public static string FieldSortCode = "SortCode";
        /// <summary>
        /// 字段：CreateOn
        /// </summary>
        [NonSerialized]public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// 字段：CreateUserId
        /// </summary>
        [NonSerialized]public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// 字段：CreateBy
        /// </summary>
        [NonSerialized]public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// 字段：ModifiedOn
        /// </summary>
        [NonSerialized]public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// 字段：ModifiedUserId
        /// </summary>
        [NonSerialized]public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// 字段：ModifiedBy
        /// </summary>
        [NonSerialized]public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// 字段：Num
        /// </summary>
        [NonSerialized]public static string FieldNum = "Num";
        #endregion
    }
}
