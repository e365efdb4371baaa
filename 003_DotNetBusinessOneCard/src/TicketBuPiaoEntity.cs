/*
 * Maps one row of the TicketBuPiao table to an object and loads it from ADO.NET data. Its column
 * labels describe a replacement ticket: a new and an old ticket number, the original and the
 * make-up sale order numbers, and the amount charged. Static strings name the table and its
 * nineteen columns. GetFrom uses them to read a DataRow or the current IDataReader record,
 * converting each value with BaseBusinessLogic before assigning it through the property. The
 * constructors that take data hand off to GetFrom or GetSingle, and GetList makes one new entity
 * per row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// TicketBuPiaoEntity
    /// </summary>
    [Serializable]
    public class TicketBuPiaoEntity : BaseEntity
    {
        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "TicketBuPiao";

        /// <summary>
        /// Id
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// Name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// Cardno
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";

        /// <summary>
        /// OldCardno
        /// </summary>
        [NonSerialized]
        public static string FieldOldCardno = "OldCardno";

        /// <summary>
        /// Kind_No
        /// </summary>
        [NonSerialized]
        public static string FieldKind_No = "Kind_No";

        /// <summary>
        /// Orderno
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";

        /// <summary>
        /// Orderno2
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno2 = "Orderno2";

        /// <summary>
        /// ChargeMoney
        /// </summary>
        [NonSerialized]
        public static string FieldChargeMoney = "ChargeMoney";

        /// <summary>
        /// Enabled
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// SortCode
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// Description
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// CreateOn
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        /// <summary>
        /// CreateUserId
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// CreateBy
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        /// <summary>
        /// ModifiedOn
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// ModifiedBy
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        /// <summary>
        /// 主键
        /// </summary>
        private int? id;

        /// <summary>
        /// Code
        /// </summary>
        private string code;

        /// <summary>
        /// Name
        /// </summary>
        private string name;

        /// <summary>
        /// Cardno
        /// </summary>
        private string cardno;

        /// <summary>
        /// OldCardno
        /// </summary>
        private string oldCardno;

        /// <summary>
        /// Kind_No
        /// </summary>
        private int? kind_No;

        /// <summary>
        /// Orderno
        /// </summary>
        private int? orderno;

        /// <summary>
        /// Orderno2
        /// </summary>
        private int? orderno2;

        /// <summary>
        /// ChargeMoney
        /// </summary>
        private decimal? chargeMoney;

        /// <summary>
        /// Enabled
        /// </summary>
        private int? enabled;

        /// <summary>
        /// DeletionStateCode
        /// </summary>
        private int? deletionStateCode;

        /// <summary>
        /// SortCode
        /// </summary>
        private int? sortCode;

        /// <summary>
        /// Description
        /// </summary>
        private string description;

        /// <summary>
        /// CreateOn
        /// </summary>
        private DateTime? createOn;

        /// <summary>
        /// CreateUserId
        /// </summary>
        private string createUserId;

        /// <summary>
        /// CreateBy
        /// </summary>
        private string createBy;

        /// <summary>
        /// ModifiedOn
        /// </summary>
        private DateTime? modifiedOn;

        /// <summary>
        /// ModifiedUserId
        /// </summary>
        private string modifiedUserId;

        /// <summary>
        /// ModifiedBy
        /// </summary>
        private string modifiedBy;

		/// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get
            {
                // Starts null and stays so until assigned, so an entity built with the
                // parameterless constructor carries no data at all.
                return id;
            }

            set
            {
                // Setters in this class store the value as given, with no range, format or null
                // check.
                id =  value;
            }
        }

        /// <summary>
        /// Code
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get
            {
                return code;
            }

            set
            {
                code =  value;
            }
        }

        /// <summary>
        /// Name
        /// </summary>
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name =  value;
            }
        }

        /// <summary>
        /// Cardno
        /// </summary>
        [ColumnAttribute("Cardno", "新票号")]
        public string Cardno
        {
            get
            {
                // Labelled as the new ticket number and paired with OldCardno; nothing here checks
                // that the two differ or that either one is set.
                return cardno;
            }

            set
            {
                cardno =  value;
            }
        }

        /// <summary>
        /// OldCardno
        /// </summary>
        [ColumnAttribute("OldCardno", "旧票号")]
        public string OldCardno
        {
            get
            {
                return oldCardno;
            }

            set
            {
                oldCardno =  value;
            }
        }

        /// <summary>
        /// Kind_No
        /// </summary>
        [ColumnAttribute("Kind_No", "票类ID")]
        public int? Kind_No
        {
            get
            {
                // Spelled Kind_No here, while the TicketBack entity uses Kind_no; each class looks
                // up the column with the spelling held in its own static field.
                return kind_No;
            }

            set
            {
                kind_No =  value;
            }
        }

        /// <summary>
        /// Orderno
        /// </summary>
        [ColumnAttribute("Orderno", "售票单号")]
        public int? Orderno
        {
            get
            {
                // Labelled as the sale order number and held as int?, while the ticket numbers
                // beside it are strings.
                return orderno;
            }

            set
            {
                orderno =  value;
            }
        }

        /// <summary>
        /// Orderno2
        /// </summary>
        [ColumnAttribute("Orderno2", "补票售票单号")]
        public int? Orderno2
        {
            get
            {
                // Labelled as the make-up sale order number; it is kept apart from Orderno, and
                // both start null on a default-constructed entity.
                return orderno2;
            }

            set
            {
                orderno2 =  value;
            }
        }

        /// <summary>
        /// ChargeMoney
        /// </summary>
        [ColumnAttribute("ChargeMoney", "补票金额")]
        public decimal? ChargeMoney
        {
            get
            {
                // Labelled as the make-up amount; as a decimal it holds money exactly, and nothing
                // here rejects a negative or zero charge.
                return chargeMoney;
            }

            set
            {
                chargeMoney =  value;
            }
        }

        /// <summary>
        /// Enabled
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get
            {
                // A nullable int rather than a bool, and no value is ruled out, so readers should
                // not assume only 0 and 1 appear.
                return enabled;
            }

            set
            {
                enabled =  value;
            }
        }

        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                return deletionStateCode;
            }

            set
            {
                deletionStateCode =  value;
            }
        }

        /// <summary>
        /// SortCode
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get
            {
                return sortCode;
            }

            set
            {
                sortCode =  value;
            }
        }

        /// <summary>
        /// Description
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description =  value;
            }
        }

        /// <summary>
        /// CreateOn
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                // Only carried here; nothing in this class stamps CreateOn or ModifiedOn
                // automatically.
                return createOn;
            }

            set
            {
                createOn =  value;
            }
        }

        /// <summary>
        /// CreateUserId
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get
            {
                return createUserId;
            }

            set
            {
                createUserId =  value;
            }
        }

        /// <summary>
        /// CreateBy
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get
            {
                return createBy;
            }

            set
            {
                createBy =  value;
            }
        }

        /// <summary>
        /// ModifiedOn
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get
            {
                return modifiedOn;
            }

            set
            {
                modifiedOn =  value;
            }
        }

        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get
            {
                return modifiedUserId;
            }

            set
            {
                modifiedUserId =  value;
            }
        }

        /// <summary>
        /// ModifiedBy
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                return modifiedBy;
            }

            set
            {
                modifiedBy =  value;
            }
        }

		/// <summary>
        /// 构造函数
        /// </summary>
        public TicketBuPiaoEntity()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow">DataRow</param>
        public TicketBuPiaoEntity(DataRow dataRow)
        {
            // Loads all nineteen columns from the row, which must contain every column named by
            // the static fields or the DataRow indexer throws ArgumentException.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        public TicketBuPiaoEntity(IDataReader dataReader)
        {
            // Copies the reader's current record; Read must already have returned true, and the
            // reader is not moved.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        public TicketBuPiaoEntity(DataTable dataTable)
        {
            // GetSingle's result is ignored, so a null or empty table still yields an object, with
            // every property null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 从 DataTable 中获取 TicketBuPiaoEntity
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        public TicketBuPiaoEntity GetSingle(DataTable dataTable)
        {
            // Null table or zero rows returns null instead of this; callers must handle that
            // before touching the result.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }

            // Loop exits after the first row: for a five-row table only row 0 is read and the
            // other four are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance it filled, so repeated calls overwrite this object rather
            // than creating new ones.
            return this;
        }

        /// <summary>
        /// 从 DataTable 中获取 TicketBuPiaoEntity集合
        /// </summary>
        public System.Collections.Generic.List<TicketBuPiaoEntity> GetList(DataTable dataTable)
        {
            // A new list per call; zero rows give an empty list.
            System.Collections.Generic.List<TicketBuPiaoEntity> entityList = new System.Collections.Generic.List<TicketBuPiaoEntity>();
            // No null check here, so a null dataTable throws NullReferenceException when Rows is
            // accessed.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row produces a separate entity; the instance GetList is called on is left
                // untouched.
                entityList.Add(new TicketBuPiaoEntity(dataRow));
            }
            return entityList;
        }

        /// <summary>
        /// 从 DataRow 中读取 TicketBuPiaoEntity
        /// </summary>
        /// <param name="dataRow">dataRow</param>
        public TicketBuPiaoEntity GetFrom(DataRow dataRow)
        {
			// Assigns every property in turn; an exception partway leaves earlier properties
			// updated and later ones unchanged.
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
			OldCardno = BaseBusinessLogic.ConvertToString(dataRow[FieldOldCardno]);
			Kind_No = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_No]);
			Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
			Orderno2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno2]);
			// ChargeMoney is the only money column here and uses ConvertToDecimal to match its
			// decimal? type.
			ChargeMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldChargeMoney]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this allows chaining, as in new TicketBuPiaoEntity().GetFrom(row).
            return this;
        }

        /// <summary>
        /// 从 DataReader 中读取 TicketBuPiaoEntity
        /// </summary>
        /// <param name="dataReader">DataReader</param>
        public TicketBuPiaoEntity GetFrom(IDataReader dataReader)
        {
			// Mirrors the DataRow overload column for column, so any column change has to be made
			// in both.
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
			OldCardno = BaseBusinessLogic.ConvertToString(dataReader[FieldOldCardno]);
			Kind_No = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_No]);
			Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
			Orderno2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno2]);
			ChargeMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldChargeMoney]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // The reader stays open and on the same record; advancing and closing it are left to
            // the caller.
            return this;
        }
    }
}
