/*
 * Maps one row of the PosPanDianDetail table, a line of a stock count, onto a serializable entity
 * with nullable properties. Both GetFrom overloads index the current DataRow or IDataReader record
 * by the public static Field* column names. They convert each value through a BaseBusinessLogic
 * helper and assign it through the matching property. The constructors delegate to GetFrom or
 * GetSingle, and GetList builds one new entity per table row. The only state shared across
 * instances is the static column names; they are plain mutable fields, so reassigning one changes
 * which column every later load reads.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DotNet.Utilities;
namespace DotNet.Business.OneCard
{
    /// <summary>
    /// PosPanDianDetailEntity
    /// 盘点明细
    /// </summary>
    [Serializable]
    public class PosPanDianDetailEntity : BaseEntity
    {
        #region 私有变量
        /// <summary>
        /// Backing fields for the properties below. Value-type fields are nullable, so an entity
        /// made with the parameterless constructor starts with every field null rather than 0 or
        /// DateTime.MinValue.
        /// </summary>
        private int? id; // Id
        private string code; // Code
        private string name; // Name
        /// <summary>
        /// Named operatorUser because operator is a reserved C# keyword and cannot be a field name;
        /// the public property exposes it as Operator, and the column name is still "Operator".
        /// </summary>
        private int? operatorUser; // Operator
        /// <summary>
        /// Loaded with ConvertToDateTime; the column attribute describes it as the audit time.
        /// </summary>
        private DateTime? operateDT; // OperateDT
        /// <summary>
        /// Stored as a plain int code; this class defines no meaning for its values and enforces
        /// none.
        /// </summary>
        private int? auditState; // AuditState
        private int? auditUser; // AuditUser
        private int? enabled; // Enabled
        /// <summary>
        /// Read as an int code like Enabled; nothing in this class filters out rows by this flag,
        /// so deleted rows load like any other.
        /// </summary>
        private int? deletionStateCode; // DeletionStateCode
        private int? sortCode; // SortCode
        private DateTime? createOn; // CreateOn
        /// <summary>
        /// Creator and modifier ids are strings here, unlike Operator and AuditUser, which are
        /// int?; code that compares them must not assume one key type for all user columns.
        /// </summary>
        private string createUserId; // CreateUserId
        private string createBy; // CreateBy
        private DateTime? modifiedOn; // ModifiedOn
        private string modifiedUserId; // ModifiedUserId
        private string modifiedBy; // ModifiedBy
        /// <summary>
        /// Links this detail line to its parent record; the class only carries the value and never
        /// checks that the parent exists.
        /// </summary>
        private int? mainID; // MainID
        private int? kindno; // Kindno
        private string kindnm; // Kindnm
        /// <summary>
        /// Stockmount, CounAmount and Amount are three independent columns; nothing here derives
        /// Amount from the other two, so a caller that changes one must update Amount itself if the
        /// stored difference should stay consistent.
        /// </summary>
        private int? stockmount; // Stockmount
        private int? counAmount; // CounAmount
        private int? amount; // Amount
        private string description; // Description
        #endregion

        #region Id
        /// <summary>
        /// Id
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public int? Id
        {
            // Accessors are plain pass-throughs with no validation, so any value, including null,
            // negative or out-of-range numbers, is accepted.
            get { return id; }
            set { id = value; }
        }
        #endregion

        #region Code
        /// <summary>
        /// Code
        /// </summary>
        [Column("Code", "Code")]
        public string Code
        {
            get { return code; }
            set { code = value; }
        }
        #endregion

        #region Name
        /// <summary>
        /// Name
        /// 名称
        /// </summary>
        [Column("Name", "名称")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        #endregion

        #region Operator
        /// <summary>
        /// Operator
        /// 盘点人员
        /// </summary>
        [Column("Operator", "盘点人员")]
        public int? Operator
        {
            // Reads and writes operatorUser, the field behind the keyword-safe name.
            get { return operatorUser; }
            set { operatorUser = value; }
        }
        #endregion

        #region OperateDT
        /// <summary>
        /// OperateDT
        /// 审核时间
        /// </summary>
        [Column("OperateDT", "审核时间")]
        public DateTime? OperateDT
        {
            get { return operateDT; }
            set { operateDT = value; }
        }
        #endregion

        #region AuditState
        /// <summary>
        /// AuditState
        /// 审核状态
        /// </summary>
        [Column("AuditState", "审核状态")]
        public int? AuditState
        {
            get { return auditState; }
            set { auditState = value; }
        }
        #endregion

        #region AuditUser
        /// <summary>
        /// AuditUser
        /// 审核人员
        /// </summary>
        [Column("AuditUser", "审核人员")]
        public int? AuditUser
        {
            get { return auditUser; }
            set { auditUser = value; }
        }
        #endregion

        #region Enabled
        /// <summary>
        /// Enabled
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return enabled; }
            set { enabled = value; }
        }
        #endregion

        #region DeletionStateCode
        /// <summary>
        /// DeletionStateCode
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return deletionStateCode; }
            set { deletionStateCode = value; }
        }
        #endregion

        #region SortCode
        /// <summary>
        /// SortCode
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return sortCode; }
            set { sortCode = value; }
        }
        #endregion

        #region CreateOn
        /// <summary>
        /// CreateOn
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return createOn; }
            set { createOn = value; }
        }
        #endregion

        #region CreateUserId
        /// <summary>
        /// CreateUserId
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return createUserId; }
            set { createUserId = value; }
        }
        #endregion

        #region CreateBy
        /// <summary>
        /// CreateBy
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }
        #endregion

        #region ModifiedOn
        /// <summary>
        /// ModifiedOn
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return modifiedOn; }
            set { modifiedOn = value; }
        }
        #endregion

        #region ModifiedUserId
        /// <summary>
        /// ModifiedUserId
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return modifiedUserId; }
            set { modifiedUserId = value; }
        }
        #endregion

        #region ModifiedBy
        /// <summary>
        /// ModifiedBy
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return modifiedBy; }
            set { modifiedBy = value; }
        }
        #endregion

        #region MainID
        /// <summary>
        /// MainID
        /// 主表ID
        /// </summary>
        [Column("MainID", "主表ID")]
        public int? MainID
        {
            get { return mainID; }
            set { mainID = value; }
        }
        #endregion

        #region Kindno
        /// <summary>
        /// Kindno
        /// 商品ID
        /// </summary>
        [Column("Kindno", "商品ID")]
        public int? Kindno
        {
            get { return kindno; }
            set { kindno = value; }
        }
        #endregion

        #region Kindnm
        /// <summary>
        /// Kindnm
        /// 商品名称
        /// </summary>
        [Column("Kindnm", "商品名称")]
        public string Kindnm
        {
            get { return kindnm; }
            set { kindnm = value; }
        }
        #endregion

        #region Stockmount
        /// <summary>
        /// Stockmount
        /// 库存数量
        /// </summary>
        [Column("Stockmount", "库存数量")]
        public int? Stockmount
        {
            get { return stockmount; }
            set { stockmount = value; }
        }
        #endregion

        #region CounAmount
        /// <summary>
        /// CounAmount
        /// 盘点数量
        /// </summary>
        [Column("CounAmount", "盘点数量")]
        public int? CounAmount
        {
            get { return counAmount; }
            set { counAmount = value; }
        }
        #endregion

        #region Amount
        /// <summary>
        /// Amount
        /// 差异数量
        /// </summary>
        [Column("Amount", "差异数量")]
        public int? Amount
        {
            get { return amount; }
            set { amount = value; }
        }
        #endregion

        #region Description
        /// <summary>
        /// Description
        /// 备注信息
        /// </summary>
        [Column("Description", "备注信息")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        #endregion


        #region 获取对象

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public PosPanDianDetailEntity()
        {
        }

        /// <summary>
        /// Fills the new entity from one DataRow by running GetFrom; the row must contain every
        /// column named by the Field* strings, or the DataRow indexer throws.
        /// </summary>
        public PosPanDianDetailEntity(DataRow dataRow)
        {
            GetFrom(dataRow);
        }

        /// <summary>
        /// Reads the reader's current record only, so the caller must already have called Read()
        /// and it returned true; the reader is neither advanced nor closed here.
        /// </summary>
        public PosPanDianDetailEntity(IDataReader dataReader)
        {
            GetFrom(dataReader);
        }

        /// <summary>
        /// The result of GetSingle is discarded, so for a null or empty table the constructor still
        /// returns an entity, just with all properties left null.
        /// </summary>
        public PosPanDianDetailEntity(DataTable dataTable)
        {
            GetSingle(dataTable);
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public PosPanDianDetailEntity GetSingle(DataTable dataTable)
        {
            // Guarding both null and zero rows lets callers pass a query result straight in;
            // either case skips loading and falls through to return null.
            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                // The loop only reaches the first row before the break, so with a three-row table
                // the entity takes its values from row 0 and rows 1 and 2 are ignored.
                foreach (DataRow dr in dataTable.Rows)
                {  
                    GetFrom(dr);
                    break;
                }
                // Returns this same instance, now overwritten with the first row's values, not a
                // new entity.
                return this;
            }
            // Null signals that nothing was loaded; the current instance is left unchanged in that
            // case.
            return null;
        }

        /// <summary>
        /// 得到对象列表
        /// </summary>
        public List<PosPanDianDetailEntity> GetList(DataTable dataTable)
        {
            // Does not use or modify this instance's values; it is an instance method only as a
            // way to call it.
            var entities = new List<PosPanDianDetailEntity>();
            // A null dataTable throws here because Rows is read on it, unlike GetSingle, which
            // returns null; an empty table gives an empty list.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own entity through the DataRow constructor, so list order
                // matches row order, and a row missing a column aborts the whole list.
                entities.Add(new PosPanDianDetailEntity(dataRow));
            }
            return entities;
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public PosPanDianDetailEntity GetFrom(DataRow dataRow)
        {
            // Every column is read by the static Field* name, so renaming a column in the table
            // means changing the matching Field* string, not this method. Assignments go through
            // the properties, and the order has no effect since no property depends on another.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.Operator = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperator]);
            // Date columns use ConvertToDateTime, int columns ConvertToInt and text columns
            // ConvertToString, matching each property's declared type; changing a property's type
            // requires switching its helper here and in the reader overload.
            this.OperateDT = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldOperateDT]);
            this.AuditState = BaseBusinessLogic.ConvertToInt(dataRow[FieldAuditState]);
            this.AuditUser = BaseBusinessLogic.ConvertToInt(dataRow[FieldAuditUser]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.MainID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMainID]);
            this.Kindno = BaseBusinessLogic.ConvertToInt(dataRow[FieldKindno]);
            this.Kindnm = BaseBusinessLogic.ConvertToString(dataRow[FieldKindnm]);
            this.Stockmount = BaseBusinessLogic.ConvertToInt(dataRow[FieldStockmount]);
            this.CounAmount = BaseBusinessLogic.ConvertToInt(dataRow[FieldCounAmount]);
            // The stored difference is taken from its own column as is, not recomputed from
            // Stockmount and CounAmount.
            this.Amount = BaseBusinessLogic.ConvertToInt(dataRow[FieldAmount]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);

            // Returns this so a load can be chained or used inline, as GetSingle's loop does.
            return this;
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public PosPanDianDetailEntity GetFrom(IDataReader dataReader)
        {
            // Reads the same columns, with the same helpers and in the same order, as the DataRow
            // overload; a column added to the entity must be mapped in both methods, or the two
            // load paths disagree.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.Operator = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperator]);
            this.OperateDT = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldOperateDT]);
            this.AuditState = BaseBusinessLogic.ConvertToInt(dataReader[FieldAuditState]);
            this.AuditUser = BaseBusinessLogic.ConvertToInt(dataReader[FieldAuditUser]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.MainID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMainID]);
            this.Kindno = BaseBusinessLogic.ConvertToInt(dataReader[FieldKindno]);
            this.Kindnm = BaseBusinessLogic.ConvertToString(dataReader[FieldKindnm]);
            this.Stockmount = BaseBusinessLogic.ConvertToInt(dataReader[FieldStockmount]);
            this.CounAmount = BaseBusinessLogic.ConvertToInt(dataReader[FieldCounAmount]);
            this.Amount = BaseBusinessLogic.ConvertToInt(dataReader[FieldAmount]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);

            // Returns the same instance; the reader stays on its current record, so a caller
            // looping over results must call Read() again before the next load.
            return this;
        }
        #endregion
         
        #region 属性成员        
        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "PosPanDianDetail";

        /// <summary>
        /// 主键
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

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
        /// Operator
        /// </summary>
        [NonSerialized]
        public static string FieldOperator = "Operator";
        /// <summary>
        /// OperateDT
        /// </summary>
        [NonSerialized]
        public static string FieldOperateDT = "OperateDT";
        /// <summary>
        /// AuditState
        /// </summary>
        [NonSerialized]
        public static string FieldAuditState = "AuditState";
        /// <summary>
        /// AuditUser
        /// </summary>
        [NonSerialized]
        public static string FieldAuditUser = "AuditUser";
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
        /// MainID
        /// </summary>
        [NonSerialized]
        public static string FieldMainID = "MainID";
        /// <summary>
        /// Kindno
        /// </summary>
        [NonSerialized]
        public static string FieldKindno = "Kindno";
        /// <summary>
        /// Kindnm
        /// </summary>
        [NonSerialized]
        public static string FieldKindnm = "Kindnm";
        /// <summary>
        /// Stockmount
        /// </summary>
        [NonSerialized]
        public static string FieldStockmount = "Stockmount";
        /// <summary>
        /// CounAmount
        /// </summary>
        [NonSerialized]
        public static string FieldCounAmount = "CounAmount";
        /// <summary>
        /// Amount
        /// </summary>
        [NonSerialized]
        public static string FieldAmount = "Amount";
        /// <summary>
        /// Description
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
        #endregion
    }
}
