/*
 * Maps one row of the POSInStockSheet table onto an object whose sixteen properties mirror its
 * columns, with three int? references (GongYingID, CanKuID, Operator) alongside the shared text,
 * flag and audit columns. Constructors taking a DataRow, an IDataReader or a DataTable all funnel
 * into the two GetFrom overloads. Those overloads read each column by the name in a static Field*
 * string and convert it with BaseBusinessLogic helpers. GetSingle fills this instance from the
 * first row of a table, and GetList turns every row into a separate new instance.
 */
using System;using System.Collections.Generic;using System.Linq;using System.Text;using System.Data;using DotNet.Utilities;
using DotNet.Business;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// POSInStockSheetEntity
    /// </summary>
    [Serializable]
    public class POSInStockSheetEntity : BaseEntity
    {
        #region 属性
        /// <summary>
        /// Backing fields are set only through their properties. The Column attribute name and the
        /// Field* string that GetFrom uses are kept as two separate literals, which must both
        /// change if a column is renamed.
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
        /// Nullable int loaded by ConvertToInt; CanKuID and Operator below are read the same way,
        /// whereas the audit user ids further down are strings.
        /// </summary>
        private int? gongYingID;
        /// <summary>
        /// 供应商
        /// </summary>
        [Column("GongYingID", "供应商")]public int? GongYingID
        {
            get
            {
                return gongYingID;
            }
            set
            {
                gongYingID = value;
            }
        }

        private int? canKuID;
        /// <summary>
        /// 总店仓库
        /// </summary>
        [Column("CanKuID", "总店仓库")]public int? CanKuID
        {
            get
            {
                return canKuID;
            }
            set
            {
                canKuID = value;
            }
        }

        /// <summary>
        /// The property and its column are both called Operator, but the field is operatorId,
        /// because operator is a reserved C# keyword. FieldOperator holds the column name that
        /// GetFrom reads.
        /// </summary>
        private int? operatorId;
        /// <summary>
        /// 建单人员
        /// </summary>
        [Column("Operator", "建单人员")]public int? Operator
        {
            get
            {
                return operatorId;
            }
            set
            {
                operatorId = value;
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
        /// Stored as int? rather than bool, so any integer value from the column is kept;
        /// DeletionStateCode uses the same type.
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
        /// Filled only by ConvertToDateTime in GetFrom; nothing in this class stamps it or
        /// ModifiedOn with the current time.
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
        /// The user key and CreateBy come from two separate string columns, and ModifiedUserId and
        /// ModifiedBy mirror that pairing.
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
        public POSInStockSheetEntity()
        {
        }
        #endregion

        #region 加载类实例数据 POSInStockSheetEntity(DataRow dataRow)
        /// <summary>
        /// 加载类实例数据 POSInStockSheetEntity(DataRow dataRow)
        /// </summary>
        /// <param name="dataRow">数据行</param>
        public POSInStockSheetEntity(DataRow dataRow)
        {
            // Loads all sixteen columns through GetFrom(DataRow). Every name held in a Field*
            // string must exist in the row's table, or the DataRow indexer throws an
            // ArgumentException.
            GetFrom(dataRow);
        }
        #endregion 加载类实例数据 POSInStockSheetEntity(DataRow dataRow)

        #region 加载类实例数据 POSInStockSheetEntity(IDataReader dataReader)
        /// <summary>
        /// 加载单个实体
        /// </summary>
        /// <param name="dataReader">IDataReader</param>
        public POSInStockSheetEntity(IDataReader dataReader)
        {
            // Takes values from the reader's current record only, without calling Read(). The
            // reader must already be positioned on a row, and moving to the next row is left to
            // the caller.
            GetFrom(dataReader);
        }
        #endregion 加载类实例数据 POSInStockSheetEntity(IDataReader dataReader)

        #region 加载类实例数据 POSInStockSheetEntity(DataTable dataTable)
        /// <summary>
        /// 从一个DataTable表读取第一行数据
        /// </summary>
        /// <param name="dataTable">dataTable表</param>
        public POSInStockSheetEntity(DataTable dataTable)
        {
            // GetSingle's result is ignored here. A null or empty table still produces a
            // constructed entity whose properties all remain null.
            GetSingle(dataTable);
        }
        #endregion 加载类实例数据 POSInStockSheetEntity(DataTable dataTable)

        #endregion

        #region 从一个DataTable表读取第一行数据POSInStockSheetEntity GetSingle(DataTable dataTable)
        /// <summary>
        /// 从一个DataTable表读取第一行数据
        /// </summary>
        /// <param name="dataTable">dataTable表</param>
        /// <returns>单一表实体</returns>
        public POSInStockSheetEntity GetSingle(DataTable dataTable)
        {
            // Returns null for a null table or a table with no rows, without touching this
            // instance's properties.
            if ((dataTable == null || dataTable.Rows.Count == 0))
            {
                return null;
            }
            // The break right after GetFrom stops the loop after one pass, so only row 0 is used.
            // A table with five rows fills this instance from its first row only.
            foreach (DataRow __dataRowItem in dataTable.Rows)
            {
               GetFrom(__dataRowItem);
                break;
            }
            // Gives back this same filled instance rather than a new object.
            return this;
        }
        #endregion

        #region DataTable To List<POSInStockSheetEntity> GetList(DataTable dataTable)
        /// <summary>
        /// DataTable To List<POSInStockSheetEntity>
        /// </summary>
        /// <param name="dataTable">dataTable表</param>
        /// <returns>数据实体列表</returns>
        public List<POSInStockSheetEntity> GetList(DataTable dataTable)
        {
            // Every row becomes a new entity through the DataRow constructor; this instance is
            // only the object the method is called on, and its own values stay as they were.
            List<POSInStockSheetEntity> ls = new List<POSInStockSheetEntity>();
            // The table must not be null, because Rows is read directly. With zero rows the result
            // is an empty list, and each entity's position matches its row's index.
            foreach (DataRow __dataRowItem in dataTable.Rows)
            {
                ls.Add(new POSInStockSheetEntity(__dataRowItem));
            }
            return ls;
        }
        #endregion

        #region 从一个DataRow读取一行数据实体POSInStockSheetEntity GetFrom(DataRow dataRow)
        /// <summary>
        /// 从一个DataRow读取一行数据实体
        /// </summary>
        /// <param name="dataRow">dataRow</param>
        /// <returns>数据实体</returns>
        public POSInStockSheetEntity GetFrom(DataRow dataRow)
        {
            // Overwrites all sixteen properties, so reusing an entity with a second row leaves no
            // value from the first. Strings use ConvertToString, the int? columns ConvertToInt and
            // the two timestamps ConvertToDateTime, and how DBNull is handled is up to those
            // BaseBusinessLogic helpers.
            Id = BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            GongYingID = BaseBusinessLogic.ConvertToInt(dataRow[FieldGongYingID]);
            CanKuID = BaseBusinessLogic.ConvertToInt(dataRow[FieldCanKuID]);
            Operator = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperator]);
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
            // Returning this lets construction and loading be chained, as in new
            // POSInStockSheetEntity().GetFrom(row).
            return this;
        }
        #endregion

        #region 从一个IDataReader读取一行数据实体POSInStockSheetEntity GetFrom(IDataReader dataReader)
        /// <summary>
        /// 从一个IDataReader读取一行数据实体
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        /// <returns>数据实体</returns>
        public POSInStockSheetEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column. Values come from the record that the
            // most recent Read() call positioned the reader on.
            Id = BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            GongYingID = BaseBusinessLogic.ConvertToInt(dataReader[FieldGongYingID]);
            CanKuID = BaseBusinessLogic.ConvertToInt(dataReader[FieldCanKuID]);
            Operator = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperator]);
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
				[NonSerialized]public static string TableName = "POSInStockSheet";
				/// <summary>
				/// Static and writable, as are TableName and the Field* names, so an assignment
				/// changes the value for every instance. Changing a Field* string also changes the
				/// column that both GetFrom overloads read.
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
        /// 字段：GongYingID
        /// </summary>
        [NonSerialized]public static string FieldGongYingID = "GongYingID";
        /// <summary>
        /// 字段：CanKuID
        /// </summary>
        [NonSerialized]public static string FieldCanKuID = "CanKuID";
        /// <summary>
        /// 字段：Operator
        /// </summary>
        [NonSerialized]public static string FieldOperator = "Operator";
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
        #endregion
    }
}
