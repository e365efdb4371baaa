/*
 * Maps one row of the t_AddMoney table to an object, following the same pattern as the other
 * entity classes. Each GetFrom overload copies 16 columns, read by their static Field* names and
 * converted through BaseBusinessLogic, into nullable properties and returns this. The two money
 * columns are held as decimals and AddType as an int. The constructors pass a DataRow or
 * IDataReader straight to GetFrom, and pass a DataTable to GetSingle, which takes only its first
 * row. GetList makes a new entity for every row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
	/// tAddMoneyEntity:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class tAddMoneyEntity : BaseEntity
	{
        /// <summary>
        /// Leaves every property null until a GetFrom overload or the caller sets them.
        /// </summary>
        public tAddMoneyEntity()
		{}
        /// <summary>
        /// Needs a row that contains all 16 columns named by the Field* strings.
        /// </summary>
        public tAddMoneyEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }
        /// <summary>
        /// Uses the reader's current row, so Read must already have returned true.
        /// </summary>
        public tAddMoneyEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }
        /// <summary>
        /// The result of GetSingle is ignored, so a null or empty table leaves every property null
        /// instead of producing a null reference.
        /// </summary>
        public tAddMoneyEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }
        /// <summary>
        /// Returns null when the table is null or has no rows, otherwise returns this, filled from
        /// row 0 alone.
        /// </summary>
        public tAddMoneyEntity GetSingle(DataTable dataTable)
        {
            if (dataTable == null || dataTable.Rows.Count == 0) { return null; }
            foreach (DataRow dr in dataTable.Rows)
            {
                GetFrom(dr);
                // Leaving here makes only the first row count, however many rows the table has.
                break;
            }
            return this;
        }
        /// <summary>
        /// Builds a separate entity per row, in order; an empty table gives an empty list, and the
        /// table must not be null, because nothing checks it before Rows is read.
        /// </summary>
        public List<tAddMoneyEntity> GetList(DataTable dataTable)
        {
            List<tAddMoneyEntity> entityList = new List<tAddMoneyEntity>();
            foreach (DataRow dr in dataTable.Rows)
            {
                entityList.Add(new tAddMoneyEntity(dr));
            }
            return entityList;
        }
		#region 属性设置
        /// <summary>
        /// Static and new, so the name with its underscore is seen only when reached through this
        /// class; lookups through BaseEntity get the base member.
        /// </summary>
        [NonSerialized]
        new public static string TableName = "t_AddMoney";
        
        /// <summary>
        /// Overwrites every property and returns this for chaining. A row missing any named column
        /// throws from the DataRow indexer at that line, after the earlier properties have already
        /// been replaced.
        /// </summary>
        public tAddMoneyEntity GetFrom(DataRow dataRow)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            // Both money columns use ConvertToDecimal, keeping exact decimal amounts instead of
            // floating-point values.
            this.ChargeMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldChargeMoney]);
            this.ExtraMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldExtraMoney]);
            this.AddType = BaseBusinessLogic.ConvertToInt(dataRow[FieldAddType]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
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
        /// Must stay in step with the DataRow overload; a column added to one but not the other
        /// makes reader-built and table-built entities differ.
        /// </summary>
        public tAddMoneyEntity GetFrom(IDataReader dataReader)
        {
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.ChargeMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldChargeMoney]);
            this.ExtraMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldExtraMoney]);
            this.AddType = BaseBusinessLogic.ConvertToInt(dataReader[FieldAddType]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            return this;
        }

	    /// <summary>
	    /// id
        /// 长度:4
        /// </summary>
        [Column("Id", "id")]
        public int? Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }
        private int? m_Id;

	    /// <summary>
	    /// 编码
        /// 长度:50
        /// </summary>
        [Column("Code", "编码")]
        public string Code
        {
            get { return m_Code; }
            set { m_Code = value; }
        }
        private string m_Code;

	    /// <summary>
	    /// 名称
        /// 长度:100
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        private string m_Name;

	    /// <summary>
	    /// 充值金额
        /// 长度:17
        /// </summary>
        [Column("ChargeMoney", "充值金额")]
        public decimal? ChargeMoney
        {
            get { return m_ChargeMoney; }
            set { m_ChargeMoney = value; }
        }
        /// <summary>
        /// Nullable decimal, so an unfilled entity shows null here rather than 0.
        /// </summary>
        private decimal? m_ChargeMoney;

	    /// <summary>
	    /// 赠送金额
        /// 长度:17
        /// </summary>
        [Column("ExtraMoney", "赠送金额")]
        public decimal? ExtraMoney
        {
            get { return m_ExtraMoney; }
            set { m_ExtraMoney = value; }
        }
        private decimal? m_ExtraMoney;

	    /// <summary>
	    /// 充值钱包
        /// 长度:4
        /// </summary>
        [Column("AddType", "充值钱包")]
        public int? AddType
        {
            get { return m_AddType; }
            set { m_AddType = value; }
        }
        /// <summary>
        /// Stored as a plain int? and filled by ConvertToInt; this class attaches no meaning to its
        /// values.
        /// </summary>
        private int? m_AddType;

	    /// <summary>
	    /// 顺序码
        /// 长度:4
        /// </summary>
        [Column("SortCode", "顺序码")]
        public int? SortCode
        {
            get { return m_SortCode; }
            set { m_SortCode = value; }
        }
        private int? m_SortCode;

	    /// <summary>
	    /// 有效
        /// 长度:4
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
        private int? m_Enabled;

	    /// <summary>
	    /// 删除
        /// 长度:4
        /// </summary>
        [Column("DeletionStateCode", "删除")]
        public int? DeletionStateCode
        {
            get { return m_DeletionStateCode; }
            set { m_DeletionStateCode = value; }
        }
        private int? m_DeletionStateCode;

	    /// <summary>
	    /// 备注
        /// 长度:50
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }
        private string m_Description;

	    /// <summary>
	    /// 创建日期
        /// 长度:8
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return m_CreateOn; }
            set { m_CreateOn = value; }
        }
        private DateTime? m_CreateOn;

	    /// <summary>
	    /// 创建用户主键
        /// 长度:50
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return m_CreateUserId; }
            set { m_CreateUserId = value; }
        }
        private string m_CreateUserId;

	    /// <summary>
	    /// 创建用户
        /// 长度:50
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return m_CreateBy; }
            set { m_CreateBy = value; }
        }
        private string m_CreateBy;

	    /// <summary>
	    /// 修改日期
        /// 长度:8
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return m_ModifiedOn; }
            set { m_ModifiedOn = value; }
        }
        private DateTime? m_ModifiedOn;

	    /// <summary>
	    /// 修改用户主键
        /// 长度:50
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return m_ModifiedUserId; }
            set { m_ModifiedUserId = value; }
        }
        private string m_ModifiedUserId;

	    /// <summary>
	    /// 修改用户
        /// 长度:50
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return m_ModifiedBy; }
            set { m_ModifiedBy = value; }
        }
        private string m_ModifiedBy;
		#endregion

		#region 设置数据库字段名称，便于与其它表合并查询时使用
        /// <summary>
        /// Indexer keys for both GetFrom overloads; each must match the column name in t_AddMoney
        /// exactly, and each hides a BaseEntity field of the same name only when reached through
        /// this class.
        /// </summary>
        [NonSerialized]
        new public static string FieldId = "Id";
        [NonSerialized]
        new public static string FieldCode = "Code";
        [NonSerialized]
        new public static string FieldName = "Name";
        [NonSerialized]
        new public static string FieldChargeMoney = "ChargeMoney";
        [NonSerialized]
        new public static string FieldExtraMoney = "ExtraMoney";
        [NonSerialized]
        new public static string FieldAddType = "AddType";
        [NonSerialized]
        new public static string FieldSortCode = "SortCode";
        [NonSerialized]
        new public static string FieldEnabled = "Enabled";
        [NonSerialized]
        new public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        new public static string FieldDescription = "Description";
        [NonSerialized]
        new public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        new public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        new public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        new public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        new public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// The last of the 16 names and the one GetFrom reads last; each added column needs a
        /// matching entry here.
        /// </summary>
        [NonSerialized]
        new public static string FieldModifiedBy = "ModifiedBy";
		#endregion
	}
}
