/*
 * Maps rows of the t_CardLogicCardno table onto a serializable object whose properties are
 * nullable ints, dates or strings, one per column. Each public static Field string holds the
 * column name that both GetFrom overloads use as the key into a DataRow or IDataReader, and each
 * value goes through a BaseBusinessLogic converter before it is assigned. The DataRow and
 * IDataReader constructors call GetFrom directly, while the DataTable constructor goes through
 * GetSingle, which copies only the first row. GetList builds one new entity per row through the
 * DataRow constructor.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Function:实体类tCardLogicCardnoEntity。
    /// </summary>
    [Serializable]
    public class tCardLogicCardnoEntity : BaseEntity
    {
        #region 属性

        /// <summary>
        /// Table name held as a public static field next to the column names, so it is shared by
        /// every instance rather than stored per row.
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_CardLogicCardno";

        /// <summary>
        /// Each Field string like this one is the exact key GetFrom indexes with, so renaming a
        /// property leaves the column it reads unchanged. These fields are static and not readonly,
        /// so assigning a new value changes the column read by every later GetFrom call across all
        /// instances.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// Id
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            get { return id; }
            set { id = value; }
        }

        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>
        /// Code
        /// </summary>
        [Column("Code", "编号")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// Name
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        [NonSerialized]
        public static string FieldLogicCardno = "LogicCardno";
        /// <summary>
        /// LogicCardno
        /// </summary>
        [Column("LogicCardno", "逻辑卡号")]
        public int? LogicCardno
        {
            // LogicCardno is held as a nullable int and filled through ConvertToInt, while CardNo
            // below is a string filled through ConvertToString, so the two columns are converted
            // differently.
            get { return logicCardno; }
            set { logicCardno = value; }
        }

        [NonSerialized]
        public static string FieldCardNo = "CardNo";
        /// <summary>
        /// CardNo
        /// </summary>
        [Column("CardNo", "卡号")]
        public string CardNo
        {
            get { return cardNo; }
            set { cardNo = value; }
        }

        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// Enabled
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            // Enabled is a nullable int filled through ConvertToInt, not a bool, so callers
            // compare it against numbers.
            get { return enabled; }
            set { enabled = value; }
        }

        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }

        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// SortCode
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value; }
        }

        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// Description
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// CreateOn
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            // CreateOn and ModifiedOn are the only date columns and the only ones converted with
            // ConvertToDateTime.
            get { return createOn; }
            set { createOn = value; }
        }

        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>
        /// CreateUserId
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }

        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>
        /// CreateBy
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }

        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>
        /// ModifiedOn
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }

        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }

        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// ModifiedBy
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }

        /// <summary>
        /// Backing fields start as null, so an entity made by the parameterless constructor reports
        /// null for every property until GetFrom or GetSingle fills it.
        /// </summary>
        private int? id;
        private string code;
        private string name;
        private int? logicCardno;
        private string cardNo;
        private int? enabled;
        private int? deletionStateCode;
        private int? sortCode;
        private string description;
        private DateTime? createOn;
        private string createUserId;
        private string createBy;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        #endregion

        #region 构造引擎

        /// <summary>
        /// 构造函数，初始化实体类tCardLogicCardnoEntity。
        /// </summary>
        public tCardLogicCardnoEntity()
        {
        }

        /// <summary>
        /// 构造函数，初始化实体类tCardLogicCardnoEntity，根据特定的DataRow。
        /// </summary>
        /// <param name="dataRow">DataRow。</param>
        public tCardLogicCardnoEntity(DataRow dataRow)
        {
            // Reads all fifteen columns from the given row into this new instance; the value
            // GetFrom returns is this same object and is not needed here.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数，初始化实体类tCardLogicCardnoEntity，根据特定的DataReader。
        /// </summary>
        /// <param name="dataReader">DataReader。</param>
        public tCardLogicCardnoEntity(IDataReader dataReader)
        {
            // Reads the reader's current row only, so the caller must already have called Read and
            // got true; the reader is not advanced or closed here.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数，初始化实体类tCardLogicCardnoEntity，根据特定的DataTable。
        /// </summary>
        /// <param name="dataTable">DataTable。</param>
        public tCardLogicCardnoEntity(DataTable dataTable)
        {
            // GetSingle's return value is discarded, so for a null or empty table this constructor
            // still yields an object, just one whose properties all stay null.
            GetSingle(dataTable);
        }
        #endregion


        #region GetSingle
        /// <summary>
        /// 得到单一实体类tCardLogicCardnoEntity，若不存在相应实体则返回null。
        /// </summary>
        /// <param name="dataTable">含1或多行数据的tCardLogicCardnoEntity DataTable。</param>
        /// <returns>tCardLogicCardnoEntity或null。</returns>
        public tCardLogicCardnoEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with zero rows are treated alike and give null, which lets
            // callers of GetSingle test for a missing record.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // The loop copies the first row and stops at once, so with three rows in the table
                // only row 0 is read and the other two are ignored.
                foreach (DataRow temp in dataTable.Rows)
                {
                    this.GetFrom(temp);
                    break;
                }
                // Returns this same instance, so any values it held before are overwritten by the
                // first row.
                return this;
            }
        }

        /// <summary>
        /// 得到数据表实体类tCardLogicCardnoEntity。
        /// </summary>
        /// <param name="dataTable">含1或多行数据的tCardLogicCardnoEntity DataTable。</param>
        /// <returns>tCardLogicCardnoEntity。</returns>
        public List<tCardLogicCardnoEntity> GetList(DataTable dataTable)
        {
            // Instance method that uses nothing from this instance; the list is new on each call.
            // A null table fails when its Rows property is read, unlike GetSingle, which checks
            // for null.
            List<tCardLogicCardnoEntity> targetList = new List<tCardLogicCardnoEntity>();
            foreach (DataRow dr in dataTable.Rows)
            {
                // One new entity per row, added in the table's row order; a table with zero rows
                // yields an empty list, not null.
                targetList.Add(new tCardLogicCardnoEntity(dr));
            }
            return targetList;
        }
        #endregion


        #region GetFrom
        /// <summary>
        /// 根据提供的DataRow，获取实体类tCardLogicCardnoEntity。
        /// </summary>
        /// <param name="dataRow">包含实体类tCardLogicCardnoEntity信息的DataRow。</param>
        /// <returns>实体类tCardLogicCardnoEntity。</returns>
        public tCardLogicCardnoEntity GetFrom(DataRow dataRow)
        {
            // Each column is looked up by its Field name, so the row's table must contain all
            // fifteen columns, since the DataRow string indexer throws ArgumentException for a
            // missing one. How an empty database value turns into a property value is decided by
            // the BaseBusinessLogic converters, not here.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[tCardLogicCardnoEntity.FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[tCardLogicCardnoEntity.FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[tCardLogicCardnoEntity.FieldName]);
            LogicCardno = BaseBusinessLogic.ConvertToInt(dataRow[tCardLogicCardnoEntity.FieldLogicCardno]);
            CardNo = BaseBusinessLogic.ConvertToString(dataRow[tCardLogicCardnoEntity.FieldCardNo]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tCardLogicCardnoEntity.FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tCardLogicCardnoEntity.FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tCardLogicCardnoEntity.FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[tCardLogicCardnoEntity.FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tCardLogicCardnoEntity.FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tCardLogicCardnoEntity.FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tCardLogicCardnoEntity.FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tCardLogicCardnoEntity.FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tCardLogicCardnoEntity.FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tCardLogicCardnoEntity.FieldModifiedBy]);
            // Returning this lets a call be chained or used as an expression; the DataRow
            // constructor ignores it.
            return this;
        }

        /// <summary>
        /// 根据提供的IDataReader，获取实体类tCardLogicCardnoEntity。
        /// </summary>
        /// <param name="dataReader">包含实体类tCardLogicCardnoEntity信息的IDataReader。</param>
        /// <returns>实体类tCardLogicCardnoEntity。</returns>
        public tCardLogicCardnoEntity GetFrom(IDataReader dataReader)
        {
            // Same column order and converters as the DataRow overload, but reading from whatever
            // row the reader is currently on; a column missing from the result set makes the
            // reader's name indexer throw.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[tCardLogicCardnoEntity.FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[tCardLogicCardnoEntity.FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[tCardLogicCardnoEntity.FieldName]);
            LogicCardno = BaseBusinessLogic.ConvertToInt(dataReader[tCardLogicCardnoEntity.FieldLogicCardno]);
            CardNo = BaseBusinessLogic.ConvertToString(dataReader[tCardLogicCardnoEntity.FieldCardNo]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tCardLogicCardnoEntity.FieldEnabled]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tCardLogicCardnoEntity.FieldDeletionStateCode]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tCardLogicCardnoEntity.FieldSortCode]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[tCardLogicCardnoEntity.FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tCardLogicCardnoEntity.FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tCardLogicCardnoEntity.FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tCardLogicCardnoEntity.FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tCardLogicCardnoEntity.FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tCardLogicCardnoEntity.FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tCardLogicCardnoEntity.FieldModifiedBy]);
            // Returns this instance, filled from the current row; the reader stays on that row, so
            // reading the next record needs another Read and another GetFrom or a new entity.
            return this;
        }
        #endregion

    }
}
