/*
 * Maps one row of the t_Account_PayRecord table onto a serializable entity with nullable
 * properties. The constructors take a DataRow, an IDataReader or a DataTable, and each one hands
 * off to GetFrom or GetSingle. Those copy every column into the matching property through the
 * BaseBusinessLogic conversion helpers. Column names come from the public static Field* strings,
 * so the two GetFrom overloads and the ColumnAttribute names on the properties must agree with
 * them. GetList builds a separate entity for each row of a table and leaves the instance it is
 * called on untouched.
 */
using DotNet.Utilities;
using System;
using System.Collections.Generic;
using System.Data;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// 付款记录实体
    /// </summary>
    [Serializable] //序列化    
    public class tAccountPayRecordEntity : BaseEntity
    {
        #region 构件函数 + tAccountPayRecordEntity()
        /// <summary>
        /// + tAccountPayRecordEntity()构件函数
        /// </summary>
        public tAccountPayRecordEntity()
        {            
        }
        #endregion
        #region 构件函数 + tAccountPayRecordEntity(dataRow)
        /// <summary>
        /// 构件函数
        /// </summary>
        /// <param name="dataRow">数据行</param>
        public tAccountPayRecordEntity(DataRow dataRow)
        {
            // Fills every property at once from the row. Each Field* column named in GetFrom must
            // exist in the row's table, because the DataRow string indexer throws for an unknown
            // column name.
            this.GetFrom(dataRow);
        }
        #endregion
        #region 构件函数 + tAccountPayRecordEntity(dataReader)
        /// <summary>
        /// 构件函数
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        public tAccountPayRecordEntity(IDataReader dataReader)
        {
            // The reader is only indexed here and never advanced, so the caller must already have
            // called Read and got true. Otherwise there is no current record to copy from.
            this.GetFrom(dataReader);
        }
        #endregion
        #region 构件函数 + tAccountPayRecordEntity(dataTable)
        /// <summary>
        /// 构件函数
        /// </summary>
        /// <param name="dataTable">数据表</param>
        public tAccountPayRecordEntity(DataTable dataTable)
        {
            // The value GetSingle returns is discarded here. For a null or empty table the new
            // object is still created, with every property left at null, so callers cannot test
            // the constructed entity for null to detect "no row".
            this.GetSingle(dataTable);
        }
        #endregion
        #region 方法 + 获取单个实体GetSingle(dataTable)
        /// <summary>
        /// 获取单个实体
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <returns>tAccountPayRecordEntity</returns>
        public tAccountPayRecordEntity GetSingle(DataTable dataTable)
        {
            // A null table is checked before Rows is touched, so neither a null table nor a table
            // with zero rows throws.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                // Only a direct GetSingle call can observe this null. In that case the instance
                // keeps whatever values it already had.
                return null;
            }
            // The loop runs at most once because of the break below. For a table with 3 rows, only
            // row 0 is copied and rows 1 and 2 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Overwrites all 23 properties of this instance with the first row's values.
                this.GetFrom(dataRow);
                break;
            }
            // Returns the same instance that was filled, not a copy.
            return this;
        }
        #endregion
        #region 方法 + 获取相同类型的列表GetList(dataTable)
        /// <summary>
        /// 获取相同类型的列表
        /// </summary>
        /// <param name="dataTable">数据表</param>
        /// <returns>tAccountPayRecordEntity列表</returns>
        public List<tAccountPayRecordEntity> GetList(DataTable dataTable)
        {
            // Always returns a new list; an empty table gives an empty list. The table is not
            // null-checked, so a null table throws NullReferenceException at the Rows access
            // below.
            List<tAccountPayRecordEntity> objTable = new List<tAccountPayRecordEntity>();
            // Rows are visited in table order, so list index i corresponds to dataTable.Rows[i].
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own new entity through the DataRow constructor. The entity
                // GetList is called on is never modified, so it can be any instance, even an empty
                // one.
                objTable.Add(new tAccountPayRecordEntity(dataRow));
            }
            // For a table of 4 rows this returns 4 distinct entities, each filled by its own
            // GetFrom call.
            return objTable;
        }
        #endregion
        #region 方法 + 从数据行中获取数据GetFrom(dataRow)
        /// <summary>
        /// 从数据行中获取数据
        /// </summary>
        /// <param name="dataRow">数据行</param>
        /// <returns>tAccountPayRecordEntity</returns>
        public tAccountPayRecordEntity GetFrom(DataRow dataRow)
        {
            // Each property is paired with the helper that matches its declared type: ConvertToInt
            // for int? fields, ConvertToString for strings, ConvertToDecimal for money, and
            // ConvertToDateTime for dates. Every property is assigned, so values from an earlier
            // load never survive a later call.
            this.Id = BaseBusinessLogic.ConvertToInt(dataRow[tAccountPayRecordEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataRow[tAccountPayRecordEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataRow[tAccountPayRecordEntity.FieldName]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataRow[tAccountPayRecordEntity.FieldCardno]);
            this.TicketmoneyListID = BaseBusinessLogic.ConvertToInt(dataRow[tAccountPayRecordEntity.FieldTicketmoneyListID]);
            this.Kind_No = BaseBusinessLogic.ConvertToInt(dataRow[tAccountPayRecordEntity.FieldKind_No]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[tAccountPayRecordEntity.FieldOrderno]);
            this.TicketPayWayID = BaseBusinessLogic.ConvertToInt(dataRow[tAccountPayRecordEntity.FieldTicketPayWayID]);
            // PayMoney and RetMoney are the two decimal columns, which keeps the amounts in
            // decimal instead of a floating-point type.
            this.PayMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tAccountPayRecordEntity.FieldPayMoney]);
            this.RetMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tAccountPayRecordEntity.FieldRetMoney]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tAccountPayRecordEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tAccountPayRecordEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tAccountPayRecordEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataRow[tAccountPayRecordEntity.FieldDescription]);
            // CreateOn and ModifiedOn are the only DateTime columns; the user id and user name
            // columns beside them are read as strings.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tAccountPayRecordEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tAccountPayRecordEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tAccountPayRecordEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tAccountPayRecordEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tAccountPayRecordEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tAccountPayRecordEntity.FieldModifiedBy]);
            // The last three int? columns are appended after the audit fields. Their column names
            // come from FieldOperateID, FieldAccoutID and FieldPosItemID exactly as declared.
            this.OperateID = BaseBusinessLogic.ConvertToInt(dataRow[tAccountPayRecordEntity.FieldOperateID]);
            this.AccoutID = BaseBusinessLogic.ConvertToInt(dataRow[tAccountPayRecordEntity.FieldAccoutID]);
            this.PosItemID = BaseBusinessLogic.ConvertToInt(dataRow[tAccountPayRecordEntity.FieldPosItemID]);
            // Returning this lets a caller chain the call, for example new
            // tAccountPayRecordEntity().GetFrom(row).
            return this;
        }
        #endregion
        #region 方法 + 从数据读取器中获取数据GetFrom(dataReader)
        /// <summary>
        /// 从数据读取器中获取数据
        /// </summary>
        /// <param name="dataReader">数据读取器</param>
        /// <returns>tAccountPayRecordEntity</returns>
        public tAccountPayRecordEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors the DataRow overload column for column. A column added to or removed from
            // one overload has to be changed in the other too, or entities loaded by the two paths
            // will differ.
            this.Id = BaseBusinessLogic.ConvertToInt(dataReader[tAccountPayRecordEntity.FieldId]);
            this.Code = BaseBusinessLogic.ConvertToString(dataReader[tAccountPayRecordEntity.FieldCode]);
            this.Name = BaseBusinessLogic.ConvertToString(dataReader[tAccountPayRecordEntity.FieldName]);
            this.Cardno = BaseBusinessLogic.ConvertToString(dataReader[tAccountPayRecordEntity.FieldCardno]);
            this.TicketmoneyListID = BaseBusinessLogic.ConvertToInt(dataReader[tAccountPayRecordEntity.FieldTicketmoneyListID]);
            this.Kind_No = BaseBusinessLogic.ConvertToInt(dataReader[tAccountPayRecordEntity.FieldKind_No]);
            this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[tAccountPayRecordEntity.FieldOrderno]);
            this.TicketPayWayID = BaseBusinessLogic.ConvertToInt(dataReader[tAccountPayRecordEntity.FieldTicketPayWayID]);
            // The reader's value for each column goes through the same conversion helper as in the
            // DataRow overload, so both paths produce the same property types.
            this.PayMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tAccountPayRecordEntity.FieldPayMoney]);
            this.RetMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tAccountPayRecordEntity.FieldRetMoney]);
            this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tAccountPayRecordEntity.FieldEnabled]);
            this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tAccountPayRecordEntity.FieldDeletionStateCode]);
            this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tAccountPayRecordEntity.FieldSortCode]);
            this.Description = BaseBusinessLogic.ConvertToString(dataReader[tAccountPayRecordEntity.FieldDescription]);
            // Same DateTime conversion as the DataRow path for the creation and modification
            // dates.
            this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tAccountPayRecordEntity.FieldCreateOn]);
            this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tAccountPayRecordEntity.FieldCreateUserId]);
            this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tAccountPayRecordEntity.FieldCreateBy]);
            this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tAccountPayRecordEntity.FieldModifiedOn]);
            this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tAccountPayRecordEntity.FieldModifiedUserId]);
            this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tAccountPayRecordEntity.FieldModifiedBy]);
            this.OperateID = BaseBusinessLogic.ConvertToInt(dataReader[tAccountPayRecordEntity.FieldOperateID]);
            this.AccoutID = BaseBusinessLogic.ConvertToInt(dataReader[tAccountPayRecordEntity.FieldAccoutID]);
            this.PosItemID = BaseBusinessLogic.ConvertToInt(dataReader[tAccountPayRecordEntity.FieldPosItemID]);
            // Returns the filled instance so the call can be chained. The reader is left on the
            // same record.
            return this;
        }
        #endregion
        #region 字段与属性定义
        /// <summary>
        /// 主键
        /// </summary>
        private System.Nullable<int> id;
        /// <summary>
        /// 编号
        /// </summary>
        private string code;
        /// <summary>
        /// 名称
        /// </summary>
        private string name;
        /// <summary>
        /// 票号
        /// </summary>
        private string cardno;
        /// <summary>
        /// 充值流水单号
        /// </summary>
        private System.Nullable<int> ticketmoneyListID;
        /// <summary>
        /// 票类ID
        /// </summary>
        private System.Nullable<int> kind_No;
        /// <summary>
        /// 售票单号
        /// </summary>
        private System.Nullable<int> orderno;
        /// <summary>
        /// 支付方式ID
        /// </summary>
        private System.Nullable<int> ticketPayWayID;
        /// <summary>
        /// 支付金额
        /// </summary>
        private System.Nullable<decimal> payMoney;
        /// <summary>
        /// 已退回金额
        /// </summary>
        private System.Nullable<decimal> retMoney;
        /// <summary>
        /// 有效
        /// </summary>
        private System.Nullable<int> enabled;
        /// <summary>
        /// 删除标记
        /// </summary>
        private System.Nullable<int> deletionStateCode;
        /// <summary>
        /// 排序码
        /// </summary>
        private System.Nullable<int> sortCode;
        /// <summary>
        /// 备注
        /// </summary>
        private string description;
        /// <summary>
        /// 创建日期
        /// </summary>
        private System.Nullable<DateTime> createOn;
        /// <summary>
        /// 创建用户主键
        /// </summary>
        private string createUserId;
        /// <summary>
        /// 创建用户
        /// </summary>
        private string createBy;
        /// <summary>
        /// 修改日期
        /// </summary>
        private System.Nullable<DateTime> modifiedOn;
        /// <summary>
        /// 修改用户主键
        /// </summary>
        private string modifiedUserId;
        /// <summary>
        /// 修改用户
        /// </summary>
        private string modifiedBy;
        /// <summary>
        /// 入账单号
        /// </summary>
        private System.Nullable<int> operateID;
        /// <summary>
        /// 账户ID
        /// </summary>
        private System.Nullable<int> accoutID;
        /// <summary>
        /// 项目ID
        /// </summary>
        private System.Nullable<int> posItemID;
        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_Account_PayRecord";
        /// <summary>
        /// Each Field* string is the column name used by both GetFrom overloads. These fields are
        /// public, static and not readonly, so reassigning one changes the mapping for every
        /// instance in the process at once.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// Holds the same text as the name passed to the ColumnAttribute on Code; renaming the
        /// column means changing both.
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        /// <summary>
        /// Read through ConvertToInt into an int? property, so the column's values have to be
        /// convertible to int.
        /// </summary>
        [NonSerialized]
        public static string FieldTicketmoneyListID = "TicketmoneyListID";
        [NonSerialized]
        public static string FieldKind_No = "Kind_No";
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [NonSerialized]
        public static string FieldTicketPayWayID = "TicketPayWayID";
        /// <summary>
        /// PayMoney and RetMoney are the only columns read through ConvertToDecimal.
        /// </summary>
        [NonSerialized]
        public static string FieldPayMoney = "PayMoney";
        [NonSerialized]
        public static string FieldRetMoney = "RetMoney";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// Read as an int? like Enabled, through ConvertToInt rather than a boolean conversion.
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDescription = "Description";
        /// <summary>
        /// CreateOn and ModifiedOn are the only columns read through ConvertToDateTime.
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// The user id columns are read as strings, not ints, unlike the other Id-style columns in
        /// this entity.
        /// </summary>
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
        [NonSerialized]
        public static string FieldOperateID = "OperateID";
        /// <summary>
        /// The column name is used exactly as spelled here and in the AccoutID ColumnAttribute.
        /// Both must keep matching the table's real column for the mapping to work.
        /// </summary>
        [NonSerialized]
        public static string FieldAccoutID = "AccoutID";
        /// <summary>
        /// Last entry in the column list, matching the last assignment in each GetFrom overload.
        /// </summary>
        [NonSerialized]
        public static string FieldPosItemID = "PosItemID";
        /// <summary>
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public System.Nullable<int> Id { get { return this.id; } set { this.id = value; } }
        /// <summary>
        /// 编号
        /// </summary>
        [ColumnAttribute("Code", "编号")]
        public string Code { get { return this.code; } set { this.code = value; } }
        /// <summary>
        /// 名称
        /// </summary>
        [ColumnAttribute("Name", "名称")]
        public string Name { get { return this.name; } set { this.name = value; } }
        /// <summary>
        /// 票号
        /// </summary>
        [ColumnAttribute("Cardno", "票号")]
        public string Cardno { get { return this.cardno; } set { this.cardno = value; } }
        /// <summary>
        /// 充值流水单号
        /// </summary>
        [ColumnAttribute("TicketmoneyListID", "充值流水单号")]
        public System.Nullable<int> TicketmoneyListID { get { return this.ticketmoneyListID; } set { this.ticketmoneyListID = value; } }
        /// <summary>
        /// 票类ID
        /// </summary>
        [ColumnAttribute("Kind_No", "票类ID")]
        public System.Nullable<int> Kind_No { get { return this.kind_No; } set { this.kind_No = value; } }
        /// <summary>
        /// 售票单号
        /// </summary>
        [ColumnAttribute("Orderno", "售票单号")]
        public System.Nullable<int> Orderno { get { return this.orderno; } set { this.orderno = value; } }
        /// <summary>
        /// 支付方式ID
        /// </summary>
        [ColumnAttribute("TicketPayWayID", "支付方式ID")]
        public System.Nullable<int> TicketPayWayID { get { return this.ticketPayWayID; } set { this.ticketPayWayID = value; } }
        /// <summary>
        /// 支付金额
        /// </summary>
        [ColumnAttribute("PayMoney", "支付金额")]
        public System.Nullable<decimal> PayMoney { get { return this.payMoney; } set { this.payMoney = value; } }
        /// <summary>
        /// 已退回金额
        /// </summary>
        [ColumnAttribute("RetMoney", "已退回金额")]
        public System.Nullable<decimal> RetMoney { get { return this.retMoney; } set { this.retMoney = value; } }
        /// <summary>
        /// 有效
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public System.Nullable<int> Enabled { get { return this.enabled; } set { this.enabled = value; } }
        /// <summary>
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public System.Nullable<int> DeletionStateCode { get { return this.deletionStateCode; } set { this.deletionStateCode = value; } }
        /// <summary>
        /// 排序码
        /// </summary>
        [ColumnAttribute("SortCode", "排序码")]
        public System.Nullable<int> SortCode { get { return this.sortCode; } set { this.sortCode = value; } }
        /// <summary>
        /// 备注
        /// </summary>
        [ColumnAttribute("Description", "备注")]
        public string Description { get { return this.description; } set { this.description = value; } }
        /// <summary>
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public System.Nullable<DateTime> CreateOn { get { return this.createOn; } set { this.createOn = value; } }
        /// <summary>
        /// 创建用户主键
        /// </summary>
        [ColumnAttribute("CreateUserId", "创建用户主键")]
        public string CreateUserId { get { return this.createUserId; } set { this.createUserId = value; } }
        /// <summary>
        /// 创建用户
        /// </summary>
        [ColumnAttribute("CreateBy", "创建用户")]
        public string CreateBy { get { return this.createBy; } set { this.createBy = value; } }
        /// <summary>
        /// 修改日期
        /// </summary>
        [ColumnAttribute("ModifiedOn", "修改日期")]
        public System.Nullable<DateTime> ModifiedOn { get { return this.modifiedOn; } set { this.modifiedOn = value; } }
        /// <summary>
        /// 修改用户主键
        /// </summary>
        [ColumnAttribute("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId { get { return this.modifiedUserId; } set { this.modifiedUserId = value; } }
        /// <summary>
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy { get { return this.modifiedBy; } set { this.modifiedBy = value; } }
        /// <summary>
        /// 入账单号
        /// </summary>
        [ColumnAttribute("OperateID", "入账单号")]
        public System.Nullable<int> OperateID { get { return this.operateID; } set { this.operateID = value; } }
        /// <summary>
        /// 账户ID
        /// </summary>
        [ColumnAttribute("AccoutID", "账户ID")]
        public System.Nullable<int> AccoutID { get { return this.accoutID; } set { this.accoutID = value; } }
        /// <summary>
        /// 项目ID
        /// </summary>
        [ColumnAttribute("PosItemID", "项目ID")]
        public System.Nullable<int> PosItemID { get { return this.posItemID; } set { this.posItemID = value; } }
        #endregion
    }
}
