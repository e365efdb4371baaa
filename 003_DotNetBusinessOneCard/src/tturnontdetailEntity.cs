/*
 * Maps one row of the tturnon_tdetail table to an object. Data comes in through a DataRow, through
 * an IDataReader on its current record, or through the first row of a DataTable. Each path ends in
 * a GetFrom overload that converts every column into a nullable property. Besides name, code and
 * audit columns, a row carries SuperID and Kind_no as ints, Tfare and Sum_money as decimals, and
 * Dat as an int. Column names come only from the static Field strings, which both GetFrom
 * overloads and the ColumnAttribute names must keep in step.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    ///<summary>
    ///数据实体
    ///</summary>	
    [Serializable]
    public class tturnontdetailEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property null, including Id, SuperID and the decimal values.
        /// </summary>
        public tturnontdetailEntity() { }
        public tturnontdetailEntity(DataRow dataRow) { GetFrom(dataRow); }
        public tturnontdetailEntity(IDataReader dataReader) { GetFrom(dataReader); }
        /// <summary>
        /// A null or empty table leaves every property null, because the constructor discards the
        /// null that GetSingle returns.
        /// </summary>
        public tturnontdetailEntity(DataTable dataTable) { GetSingle(dataTable); }

        /// <summary>
        /// Reads only the first row and returns this. With a null table or zero rows it returns
        /// null and does not touch this instance, so code calling it directly should test the
        /// return value rather than the object.
        /// </summary>
        public tturnontdetailEntity GetSingle(DataTable dataTable) { if (dataTable == null || dataTable.Rows.Count == 0) { return null; } foreach (DataRow row in dataTable.Rows) { GetFrom(row); break; } return this; }
        /// <summary>
        /// Creates a fresh entity per row, in row order, through the DataRow constructor. An empty
        /// table yields an empty list, and the instance it is called on is left unchanged.
        /// </summary>
        public List<tturnontdetailEntity> GetList(DataTable dataTable) { List<tturnontdetailEntity> list = new List<tturnontdetailEntity>(); foreach (DataRow row in dataTable.Rows) { list.Add(new tturnontdetailEntity(row)); } return list; }
        /// <summary>
        /// Overwrites all properties by column name and returns this. DataRow throws
        /// ArgumentException when a named column is missing from its table. The order of
        /// assignments has no effect, since each line reads a different column.
        /// </summary>
        public tturnontdetailEntity GetFrom(DataRow dataRow)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataRow[tturnontdetailEntity.FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[tturnontdetailEntity.FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[tturnontdetailEntity.FieldName]);
            SuperID = BaseBusinessLogic.ConvertToInt(dataRow[tturnontdetailEntity.FieldSuperID]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[tturnontdetailEntity.FieldKind_no]);
            // Tfare and Sum_money go through ConvertToDecimal and Dat through ConvertToInt, each
            // straight from its own column. Nothing here derives Sum_money from Tfare and Dat, so
            // a stored Sum_money is kept as is, even if it disagrees with them.
            Tfare = BaseBusinessLogic.ConvertToDecimal(dataRow[tturnontdetailEntity.FieldTfare]);
            Dat = BaseBusinessLogic.ConvertToInt(dataRow[tturnontdetailEntity.FieldDat]);
            Sum_money = BaseBusinessLogic.ConvertToDecimal(dataRow[tturnontdetailEntity.FieldSum_money]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tturnontdetailEntity.FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tturnontdetailEntity.FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tturnontdetailEntity.FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[tturnontdetailEntity.FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tturnontdetailEntity.FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tturnontdetailEntity.FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tturnontdetailEntity.FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tturnontdetailEntity.FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tturnontdetailEntity.FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tturnontdetailEntity.FieldModifiedBy]);
            return this;
        }
        /// <summary>
        /// Must stay column for column in step with the DataRow overload. The reader has to be on a
        /// valid record. This method does not call Read, so another call loads the same record
        /// again.
        /// </summary>
        public tturnontdetailEntity GetFrom(IDataReader dataReader)
        {
            Id = BaseBusinessLogic.ConvertToInt(dataReader[tturnontdetailEntity.FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataReader[tturnontdetailEntity.FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[tturnontdetailEntity.FieldName]);
            SuperID = BaseBusinessLogic.ConvertToInt(dataReader[tturnontdetailEntity.FieldSuperID]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[tturnontdetailEntity.FieldKind_no]);
            Tfare = BaseBusinessLogic.ConvertToDecimal(dataReader[tturnontdetailEntity.FieldTfare]);
            Dat = BaseBusinessLogic.ConvertToInt(dataReader[tturnontdetailEntity.FieldDat]);
            Sum_money = BaseBusinessLogic.ConvertToDecimal(dataReader[tturnontdetailEntity.FieldSum_money]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tturnontdetailEntity.FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tturnontdetailEntity.FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tturnontdetailEntity.FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[tturnontdetailEntity.FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tturnontdetailEntity.FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tturnontdetailEntity.FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tturnontdetailEntity.FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tturnontdetailEntity.FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tturnontdetailEntity.FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tturnontdetailEntity.FieldModifiedBy]);
            return this;
        }

        #region 实体属性
        /// <summary>
        /// Backing fields use nullable types so a NULL column stays distinct from zero.
        /// ColumnAttribute pairs each column name with its display label.
        /// </summary>
        private int? id;
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            get { return id; }
            set { id = value; }
        }
        private string code;
        [ColumnAttribute("Code", "编号")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        private string name;
        [ColumnAttribute("Name", "名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private int? superID;
        [ColumnAttribute("SuperID", "主表ID")]
        public int? SuperID
        {
            get { return superID; }
            set { superID = value; }
        }
        private int? kind_no;
        [ColumnAttribute("Kind_no", "票类")]
        public int? Kind_no
        {
            get { return kind_no; }
            set { kind_no = value; }
        }
        /// <summary>
        /// Decimal keeps these values exact in base ten, so 0.1 plus 0.2 gives exactly 0.3. A
        /// double would not, so adding many rows would not build up binary rounding error.
        /// </summary>
        private decimal? tfare;
        [ColumnAttribute("Tfare", "单价")]
        public decimal? Tfare
        {
            get { return tfare; }
            set { tfare = value; }
        }
        private int? dat;
        [ColumnAttribute("Dat", "数量")]
        public int? Dat
        {
            get { return dat; }
            set { dat = value; }
        }
        private decimal? sum_money;
        [ColumnAttribute("Sum_money", "金额")]
        public decimal? Sum_money
        {
            get { return sum_money; }
            set { sum_money = value; }
        }
        private int? sortCode;
        [ColumnAttribute("SortCode", "顺序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value; }
        }
        private int? deletionStateCode;
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }
        private int? enabled;
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        private string description;
        [ColumnAttribute("Description", "备注")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        private System.DateTime? createOn;
        [ColumnAttribute("CreateOn", "创建日期")]
        public System.DateTime? CreateOn
        {
            get { return createOn; }
            set { createOn = value; }
        }
        private string createUserId;
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        private string createBy;
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }
        private System.DateTime? modifiedOn;
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public System.DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }
        private string modifiedUserId;
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }
        private string modifiedBy;
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }
        #endregion

        #region 与数据库的映射

        /// <summary>
        /// The table name has an underscore that the class name lacks, so SQL must use this
        /// constant rather than a name derived from the class. Static fields are not serialized
        /// with an instance. Being public and writable, a change here affects every instance.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tturnon_tdetail";

        /// <summary>
        /// Each string must match both the database column and the first ColumnAttribute argument
        /// on its property, since both GetFrom overloads index rows by it.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";

        [NonSerialized]
        public static string FieldCode = "Code";

        [NonSerialized]
        public static string FieldName = "Name";

        [NonSerialized]
        public static string FieldSuperID = "SuperID";

        [NonSerialized]
        public static string FieldKind_no = "Kind_no";

        [NonSerialized]
        public static string FieldTfare = "Tfare";

        [NonSerialized]
        public static string FieldDat = "Dat";

        [NonSerialized]
        public static string FieldSum_money = "Sum_money";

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

        #endregion
    }
}
