/*
 * Maps records of the t_Account table into a serializable account entity that carries ids, names,
 * money-in and money-out ratios, flags, audit fields and two wallet values. Values arrive from a
 * DataRow, an IDataReader or the first row of a DataTable; each path ends in one of the two
 * GetFrom overloads, which look columns up by the static Field* names and convert them through
 * BaseBusinessLogic helpers. GetList builds one new entity per row, while GetSingle and GetFrom
 * fill the current instance and return it, so calls can be chained.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    [Serializable]
    public class
        tAccountEntity: BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// Leaves every property at null, for callers that fill values by hand or call GetFrom or
        /// GetSingle later.
        /// </summary>
        public tAccountEntity()
        {
        }
        public tAccountEntity(DataRow dataRow)
        {
            this.GetFrom(dataRow);
        }

        /// <summary>
        /// Reads whatever record the reader is positioned on, so the caller must have called Read
        /// and had it return true before constructing.
        /// </summary>
        public tAccountEntity(IDataReader dataReader)
        {
            this.GetFrom(dataReader);
        }

        /// <summary>
        /// A constructor cannot return null, so for a null or empty table the result is an instance
        /// whose properties all stay null rather than the null that GetSingle returns.
        /// </summary>
        public tAccountEntity(System.Data.DataTable dataTable)
        {
            this.GetSingle(dataTable);
        }
        #endregion

        #region 得到当前实体信息
        /// <summary>
        /// Returns null for a null or row-less table; otherwise copies only the first row into this
        /// instance and returns it.
        /// </summary>
        public tAccountEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    this.GetFrom(dataRow);
                    // Stops after the first row, so a table with three rows fills the entity from
                    // row 0 and ignores rows 1 and 2.
                    break;
                }
                return this;
            }
        }
        /// <summary>获取列表
        /// 
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public List<tAccountEntity> GetList(DataTable dataTable)
        {
            // Ignores this instance and creates a fresh entity per row, so an empty table gives an
            // empty list, while a null table fails on the Rows access.
            List<tAccountEntity> items = new List<tAccountEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                items.Add(new tAccountEntity(dataRow));
            }
            return items;
        }
        public tAccountEntity GetFrom(DataRow dataRow)
        {
            // Each column is looked up by the name held in the matching static Field* string, so
            // the row must contain every one of these eighteen columns, or the DataRow indexer
            // throws before the later properties are set.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.MoneyInBL = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMoneyInBL]);
            this.MoneyOutBL = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMoneyOutBL]);
            this.CanMoneyOut = BaseBusinessLogic.ConvertToInt(dataRow[FieldCanMoneyOut]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.BPosBag1 = BaseBusinessLogic.ConvertToInt(dataRow[FieldBPosBag1]);
            this.BPosBag2 = BaseBusinessLogic.ConvertToInt(dataRow[FieldBPosBag2]);
            // Returning this lets GetSingle and the constructors reuse the same instance.
            return this;
        }

        public tAccountEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload field for field; when a column is added or renamed,
            // both overloads must change together or the two load paths will disagree.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.MoneyInBL = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMoneyInBL]);
            this.MoneyOutBL = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMoneyOutBL]);
            this.CanMoneyOut = BaseBusinessLogic.ConvertToInt(dataReader[FieldCanMoneyOut]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.BPosBag1 = BaseBusinessLogic.ConvertToInt(dataReader[FieldBPosBag1]);
            this.BPosBag2 = BaseBusinessLogic.ConvertToInt(dataReader[FieldBPosBag2]);
            // Returns the same instance so callers can chain further calls on it.
            return this;
        }
        #endregion

        #region 属性
        /// <summary>
        /// Public and static, so the table name is shared by all instances and can be reassigned by
        /// any caller.
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_Account";
        /// <summary>
        /// The Field* strings are the only link between properties and column names in both GetFrom
        /// overloads; editing one changes which column that property reads.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>主键
        /// 
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int?
            Id{ get; set; }
        [NonSerialized]
        public static string FieldCode = "Code";
        /// <summary>编号
        /// 
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string
            Code{ get; set; }
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>名称
        /// 
        /// </summary>
        [ColumnAttribute("Name", "名称")]
        public string
            Name{ get; set; }
        /// <summary>
        /// Held as a nullable decimal and read through ConvertToDecimal, keeping fractional ratios
        /// that an integer type would drop.
        /// </summary>
        [NonSerialized]
        public static string FieldMoneyInBL = "MoneyInBL";
        /// <summary>充值比例
        /// 
        /// </summary>
        [ColumnAttribute("MoneyInBL", "充值比例")]
        public decimal?
            MoneyInBL{ get; set; }
        [NonSerialized]
        public static string FieldMoneyOutBL = "MoneyOutBL";
        /// <summary>退款比例
        /// 
        /// </summary>
        [ColumnAttribute("MoneyOutBL", "退款比例")]
        public decimal?
            MoneyOutBL{ get; set; }
        /// <summary>
        /// Stored as a nullable int rather than a bool and read with ConvertToInt, so any integer
        /// the column holds passes through unchanged.
        /// </summary>
        [NonSerialized]
        public static string FieldCanMoneyOut = "CanMoneyOut";
        /// <summary>可退款
        /// 
        /// </summary>
        [ColumnAttribute("CanMoneyOut", "可退款")]
        public int?
            CanMoneyOut{ get; set; }
        /// <summary>
        /// Kept as a nullable int like CanMoneyOut, so the column's integer value is stored as it
        /// is, not turned into true or false.
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>有效
        /// 
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int?
            Enabled{ get; set; }
        /// <summary>
        /// Read like Enabled with ConvertToInt; nothing here filters out rows by this value when
        /// loading.
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>删除标记
        /// 
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int?
            DeletionStateCode{ get; set; }
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>排序码
        /// 
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public int?
            SortCode{ get; set; }
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>备注
        /// 
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string
            Description{ get; set; }
        /// <summary>
        /// Nullable DateTime filled with ConvertToDateTime in both load paths.
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>创建日期
        /// 
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime?
            CreateOn{ get; set; }
        /// <summary>
        /// Kept as a string even though Id on this entity is an int, so user keys are not parsed as
        /// numbers.
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        /// <summary>创建用户主键
        /// 
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string
            CreateUserId{ get; set; }
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        /// <summary>创建用户
        /// 
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string
            CreateBy{ get; set; }
        /// <summary>
        /// Loaded the same way as CreateOn; GetFrom copies it from the row and never sets it to the
        /// current time.
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        /// <summary>修改日期
        /// 
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public DateTime?
            ModifiedOn{ get; set; }
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>修改用户主键
        /// 
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string
            ModifiedUserId{ get; set; }
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>修改用户
        /// 
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string
            ModifiedBy{ get; set; }
        /// <summary>
        /// Stored as a nullable int through ConvertToInt, so a fractional value in this column
        /// would not be kept.
        /// </summary>
        [NonSerialized]
        public static string FieldBPosBag1 = "BPosBag1";
        /// <summary>云POS机1级钱包
        /// 
        /// </summary>
        [ColumnAttribute("BPosBag1", "云POS机1级钱包")]
        public int?
            BPosBag1{ get; set; }
        /// <summary>
        /// Loaded exactly like BPosBag1 and is the last column GetFrom reads, so a new column added
        /// after it needs a line in both overloads.
        /// </summary>
        [NonSerialized]
        public static string FieldBPosBag2 = "BPosBag2";
        /// <summary>云POS机2级钱包
        /// 
        /// </summary>
        [ColumnAttribute("BPosBag2", "云POS机2级钱包")]
        public int?
            BPosBag2{ get; set; }
        #endregion
    }
}
