/*
 * Maps one record of the t_ZLYouHuiPlanDetail table to a serializable object with nullable
 * properties. It carries the same MainID, AllowTimes, status and audit columns as
 * tZLYouHuiPlanAllowTimesEntity, plus GoodsID and the two decimal columns ZK and YHMoney. Values
 * arrive through the constructors or the GetFrom overloads, which find each column by the name in
 * its static Field* string and convert it with a BaseBusinessLogic helper. GetSingle and the
 * DataTable constructor fill this instance from the first row only, and GetList returns one new
 * instance per row. TableName and the Field* strings are static, so every instance shares one
 * column mapping.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Business;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 优惠方案明细表实体类。
    /// </summary>
    [Serializable]
    public class tZLYouHuiPlanDetailEntity : BaseEntity
    {
        /// <summary>
        /// Backing field for Id; like every backing field here it starts as null, which is what
        /// remains after the parameterless constructor or after the DataTable constructor on an
        /// empty table.
        /// </summary>
        private int? id;

        /// <summary>
        /// 主键。
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get => id;
            set => id = value;
        }

        private string code;

        /// <summary>
        /// 编号。
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get => code;
            set => code = value;
        }

        private string name;

        /// <summary>
        /// 名称。
        /// </summary>
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            get => name;
            set => name = value;
        }

        /// <summary>
        /// Holds the MainID column value as read by GetFrom; the class does not look up or validate
        /// the record it refers to.
        /// </summary>
        private int? mainID;

        /// <summary>
        /// 方案主表ID。
        /// </summary>
        [ColumnAttribute("MainID", "方案主表ID")]
        public int? MainID
        {
            get => mainID;
            set => mainID = value;
        }

        /// <summary>
        /// GoodsID is stored as read from its column; no check here ties it to any goods record.
        /// </summary>
        private int? goodsID;

        /// <summary>
        /// 物品ID。
        /// </summary>
        [ColumnAttribute("GoodsID", "物品ID")]
        public int? GoodsID
        {
            get => goodsID;
            set => goodsID = value;
        }

        /// <summary>
        /// Kept as a nullable decimal filled by ConvertToDecimal in GetFrom; this class stores the
        /// value only and applies it to no price or amount.
        /// </summary>
        private decimal? zk;

        /// <summary>
        /// 优惠折扣。
        /// </summary>
        [ColumnAttribute("ZK", "优惠折扣")]
        public decimal? ZK
        {
            get => zk;
            set => zk = value;
        }

        /// <summary>
        /// Amount column, also a nullable decimal; like ZK it is only carried, and nothing here
        /// combines it with ZK or any total.
        /// </summary>
        private decimal? yhMoney;

        /// <summary>
        /// 优惠金额(元)。
        /// </summary>
        [ColumnAttribute("YHMoney", "优惠金额(元)")]
        public decimal? YHMoney
        {
            get => yhMoney;
            set => yhMoney = value;
        }

        /// <summary>
        /// Daily allowed count as read from the table; this class neither counts uses nor compares
        /// anything against it.
        /// </summary>
        private int? allowTimes;

        /// <summary>
        /// 每天有效次数。
        /// </summary>
        [ColumnAttribute("AllowTimes", "每天有效次数")]
        public int? AllowTimes
        {
            get => allowTimes;
            set => allowTimes = value;
        }

        /// <summary>
        /// Enabled and DeletionStateCode are raw nullable ints; their values are not interpreted
        /// here, so any filtering on them falls to the caller.
        /// </summary>
        private int? enabled;

        /// <summary>
        /// 有效。
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get => enabled;
            set => enabled = value;
        }

        private int? deletionStateCode;

        /// <summary>
        /// 删除标记。
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get => deletionStateCode;
            set => deletionStateCode = value;
        }

        private int? sortCode;

        /// <summary>
        /// 排序码。
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int? SortCode
        {
            get => sortCode;
            set => sortCode = value;
        }

        private string description;

        /// <summary>
        /// 备注。
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get => description;
            set => description = value;
        }

        /// <summary>
        /// The audit fields from CreateOn through ModifiedBy are carried as read; nothing in this
        /// class stamps a current time or user into them.
        /// </summary>
        private DateTime? createOn;

        /// <summary>
        /// 创建日期。
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get => createOn;
            set => createOn = value;
        }

        private string createUserId;

        /// <summary>
        /// 创建用户主键。
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get => createUserId;
            set => createUserId = value;
        }

        private string createBy;

        /// <summary>
        /// 创建用户。
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get => createBy;
            set => createBy = value;
        }

        private DateTime? modifiedOn;

        /// <summary>
        /// 修改日期。
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get => modifiedOn;
            set => modifiedOn = value;
        }

        private string modifiedUserId;

        /// <summary>
        /// 修改用户主键。
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get => modifiedUserId;
            set => modifiedUserId = value;
        }

        private string modifiedBy;

        /// <summary>
        /// 修改用户。
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get => modifiedBy;
            set => modifiedBy = value;
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public tZLYouHuiPlanDetailEntity()
        {
        }

        /// <summary>
        /// 从DataRow转成Entity
        /// </summary>
        /// <param name="dataRow">dataRow</param>
        public tZLYouHuiPlanDetailEntity(DataRow dataRow)
        {
            // Delegates to GetFrom, so the row must hold every column named by the Field* strings,
            // all eighteen of them.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 从IDataReader转成Entity
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        public tZLYouHuiPlanDetailEntity(IDataReader dataReader)
        {
            // Reads only the current record, so Read must already have returned true; the reader
            // is neither advanced nor closed here.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 从DataTable(只有一行数据)转成Entity
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        public tZLYouHuiPlanDetailEntity(DataTable dataTable)
        {
            // The result of GetSingle is discarded, so for a null or empty table the caller still
            // gets an instance with every property null rather than a null reference.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 从DataTable(只有一行数据)转成Entity
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        public tZLYouHuiPlanDetailEntity GetSingle(DataTable dataTable)
        {
            // A null or empty table returns null and leaves this instance untouched, which lets a
            // caller detect that no row was present.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is used: the break ends the loop after one pass, so in a table of
            // two rows the second is never read.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns this instance, now filled from the first row.
            return this;
        }

        /// <summary>
        /// 从DataTable转成List
        /// </summary>
        /// <param name="dataTable">dataTable</param>
        /// <returns>List</returns>
        public List<tZLYouHuiPlanDetailEntity> GetList(DataTable dataTable)
        {
            // Each row becomes a separate new entity, so the instance GetList is called on keeps
            // its own values.
            var list = new List<tZLYouHuiPlanDetailEntity>();
            // There is no null guard here: a null table throws a NullReferenceException on Rows,
            // while a table with no rows gives an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                list.Add(new tZLYouHuiPlanDetailEntity(dataRow));
            }
            return list;
        }

        /// <summary>
        /// 从DataRow转成Entity
        /// </summary>
        /// <param name="dataRow">dataRow</param>
        public tZLYouHuiPlanDetailEntity GetFrom(DataRow dataRow)
        {
            // Every column is fetched by the name in its Field* string and converted by a
            // BaseBusinessLogic helper. A name that is missing from the row's table makes DataRow
            // throw an ArgumentException, so the query must supply all eighteen columns.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            MainID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMainID]);
            GoodsID = BaseBusinessLogic.ConvertToInt(dataRow[FieldGoodsID]);
            // ZK and YHMoney go through ConvertToDecimal, while the id, count and status columns
            // go through ConvertToInt; changing a column's type means changing both the property
            // and this helper call.
            ZK = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldZK]);
            YHMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYHMoney]);
            AllowTimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldAllowTimes]);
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
            // Returning this lets GetSingle and callers use the filled object directly.
            return this;
        }

        /// <summary>
        /// 从IDataReader转成Entity
        /// </summary>
        /// <param name="dataReader">dataReader</param>
        public tZLYouHuiPlanDetailEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column. When a column is added or removed,
            // update both overloads together with the Field* string and the property.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            MainID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMainID]);
            GoodsID = BaseBusinessLogic.ConvertToInt(dataReader[FieldGoodsID]);
            ZK = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldZK]);
            // Decimal columns here too use ConvertToDecimal, matching the DataRow overload, so
            // both sources yield the same property types.
            YHMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYHMoney]);
            AllowTimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldAllowTimes]);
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
            return this;
        }

        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_ZLYouHuiPlanDetail";

        #region 字段名

        /// <summary>
        /// *主键
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        /// <summary>
        /// 编号
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";

        /// <summary>
        /// 名称
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";

        /// <summary>
        /// 方案主表ID
        /// </summary>
        [NonSerialized]
        public static string FieldMainID = "MainID";

        /// <summary>
        /// 物品ID
        /// </summary>
        [NonSerialized]
        public static string FieldGoodsID = "GoodsID";

        /// <summary>
        /// 优惠折扣
        /// </summary>
        [NonSerialized]
        public static string FieldZK = "ZK";

        /// <summary>
        /// 优惠金额(元)
        /// </summary>
        [NonSerialized]
        public static string FieldYHMoney = "YHMoney";

        /// <summary>
        /// 每天有效次数
        /// </summary>
        [NonSerialized]
        public static string FieldAllowTimes = "AllowTimes";

        /// <summary>
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";

        /// <summary>
        /// 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";

        /// <summary>
        /// 排序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";

        /// <summary>
        /// 备注
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";

        /// <summary>
        /// 创建日期
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";

        /// <summary>
        /// 创建用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";

        /// <summary>
        /// 创建用户
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";

        /// <summary>
        /// 修改日期
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";

        /// <summary>
        /// 修改用户主键
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";

        /// <summary>
        /// 修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";

        #endregion
    }
}
