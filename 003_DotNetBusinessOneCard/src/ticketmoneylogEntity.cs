/*
 * Maps one record of the ticketmoney_log table onto a serializable object, filled from ADO.NET
 * data sources. Each column has a public static Field string that holds its name. The two GetFrom
 * overloads use those strings to index a DataRow or the current record of an IDataReader, and pass
 * each raw value through a BaseBusinessLogic converter into a nullable property. The constructors,
 * GetSingle and GetList all end in GetFrom, so the column lists in the two GetFrom methods are
 * where a record's shape is read. The Field strings are static and not readonly, so changing one
 * affects every later load by every instance.
 */
using System;
using System.Data;
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// ticketmoneylogEntity
    /// </summary>
    [Serializable]
    public class ticketmoneylogEntity : BaseEntity
    {
        #region 构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        public ticketmoneylogEntity()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataRow"></param>
        public ticketmoneylogEntity(DataRow dataRow)
        {
            // Fills every property from the given row at once. The row's table must contain all
            // columns named by the Field strings, because the DataRow indexer throws for a column
            // name it cannot find.
            GetFrom(dataRow);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataReader"></param>
        public ticketmoneylogEntity(IDataReader dataReader)
        {
            // Reads the record the reader currently points at. It does not call Read, so the
            // caller must already have advanced the reader to a row. The reader is left open and
            // positioned where it was.
            GetFrom(dataReader);
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="dataTable"></param>
        public ticketmoneylogEntity(DataTable dataTable)
        {
            // The value GetSingle returns is discarded here. For a null or empty table the new
            // object is still created, with every property left at its default of null.
            GetSingle(dataTable);
        }

        /// <summary>
        /// 获取单一数据实体
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public ticketmoneylogEntity GetSingle(DataTable dataTable)
        {
            // A null table and a table with no rows are treated alike. The method returns null and
            // leaves this instance's properties as they were rather than clearing them.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is copied. With three rows, row 0 is loaded, the break ends the
            // loop, and rows 1 and 2 are ignored.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                GetFrom(dataRow);
                break;
            }
            // Returns the same instance that was filled, not a copy, so the caller's reference and
            // this object share state.
            return this;
        }

        /// <summary>
        /// 获取列表实体
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public List<ticketmoneylogEntity> GetList(DataTable dataTable)
        {
            // Builds a fresh list with one entry per row. An empty table yields an empty list, not
            // null.
            List<ticketmoneylogEntity> entityList = new List<ticketmoneylogEntity>();

            // Rows are read in table order and this instance is never read or changed, so its
            // current values play no part. dataTable must not be null, since its Rows are read
            // without a check.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own entity through the DataRow constructor, so list items
                // share no object with each other or with this instance.
                entityList.Add(new ticketmoneylogEntity(dataRow));
            }
            return entityList;
        }
        #endregion
        #region 属性、外键实例

        #region 表名称
        /// <summary>
        /// ticketmoney_log
        /// </summary>
        [NonSerialized]
        public static string TableName = "ticketmoney_log";
        #endregion

        #region 主键
        /// <summary>
        /// Id
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        /// <summary>
        /// Id and the other value-type properties are nullable, so null is available as a value
        /// distinct from zero. The first argument of each Column attribute repeats the matching
        /// Field string, so renaming a column means changing both.
        /// </summary>
        [Column("Id", "主键")]
        public int? Id { get; set; }
        #endregion

        #region 编号
        /// <summary>
        /// Code
        /// </summary>
        [NonSerialized]
        public static string FieldCode = "Code";
        [Column("Code", "编号")]
        public string Code { get; set; }
        #endregion

        #region 名称
        /// <summary>
        /// Name
        /// </summary>
        [NonSerialized]
        public static string FieldName = "Name";
        [Column("Name", "名称")]
        public string Name { get; set; }
        #endregion

        #region 票号
        /// <summary>
        /// Cardno
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        /// <summary>
        /// Cardno and Logiccardno are separate string columns read independently; nothing in this
        /// class links one to the other.
        /// </summary>
        [Column("Cardno", "票号")]
        public string Cardno { get; set; }
        #endregion

        #region 逻辑卡号
        /// <summary>
        /// Logiccardno
        /// </summary>
        [NonSerialized]
        public static string FieldLogiccardno = "Logiccardno";
        [Column("Logiccardno", "逻辑卡号")]
        public string Logiccardno { get; set; }
        #endregion

        #region 售票单号
        /// <summary>
        /// Orderno
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        [Column("Orderno", "售票单号")]
        public int? Orderno { get; set; }
        #endregion

        #region 票类
        /// <summary>
        /// Kind_no
        /// </summary>
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        [Column("Kind_no", "票类")]
        public int? Kind_no { get; set; }
        #endregion

        #region 异常操作类别
        /// <summary>
        /// ExceptionType
        /// </summary>
        [NonSerialized]
        public static string FieldExceptionType = "ExceptionType";
        [Column("ExceptionType", "异常操作类别")]
        public int? ExceptionType { get; set; }
        #endregion

        #region 操作金额
        /// <summary>
        /// Money
        /// </summary>
        [NonSerialized]
        public static string FieldMoney = "Money";
        /// <summary>
        /// Money and the four wallet amounts are decimal properties, each filled from its own
        /// column. Nothing in this class checks that an after amount equals its before amount plus
        /// or minus Money.
        /// </summary>
        [Column("Money", "操作金额")]
        public decimal? Money { get; set; }
        #endregion

        #region 操作前钱包1金额
        /// <summary>
        /// Beforemoney1
        /// </summary>
        [NonSerialized]
        public static string FieldBeforemoney1 = "Beforemoney1";
        [Column("Beforemoney1", "操作前钱包1金额")]
        public decimal? Beforemoney1 { get; set; }
        #endregion

        #region 操作后钱包1金额
        /// <summary>
        /// Aftermoney1
        /// </summary>
        [NonSerialized]
        public static string FieldAftermoney1 = "Aftermoney1";
        [Column("Aftermoney1", "操作后钱包1金额")]
        public decimal? Aftermoney1 { get; set; }
        #endregion

        #region 操作前钱包2金额
        /// <summary>
        /// Beforemoney2
        /// </summary>
        [NonSerialized]
        public static string FieldBeforemoney2 = "Beforemoney2";
        [Column("Beforemoney2", "操作前钱包2金额")]
        public decimal? Beforemoney2 { get; set; }
        #endregion

        #region 操作后钱包2金额
        /// <summary>
        /// Aftermoney2
        /// </summary>
        [NonSerialized]
        public static string FieldAftermoney2 = "Aftermoney2";
        [Column("Aftermoney2", "操作后钱包2金额")]
        public decimal? Aftermoney2 { get; set; }
        #endregion

        #region 操作员
        /// <summary>
        /// Makeuser
        /// </summary>
        [NonSerialized]
        public static string FieldMakeuser = "Makeuser";
        [Column("Makeuser", "操作员")]
        public string Makeuser { get; set; }
        #endregion

        #region 消费终端号
        /// <summary>
        /// TerminalNum
        /// </summary>
        [NonSerialized]
        public static string FieldTerminalNum = "TerminalNum";
        [Column("TerminalNum", "消费终端号")]
        public string TerminalNum { get; set; }
        #endregion

        #region 商户号
        /// <summary>
        /// Mcno
        /// </summary>
        [NonSerialized]
        public static string FieldMcno = "Mcno";
        [Column("Mcno", "商户号")]
        public string Mcno { get; set; }
        #endregion

        #region 卡流水号
        /// <summary>
        /// CardSerialno
        /// </summary>
        [NonSerialized]
        public static string FieldCardSerialno = "CardSerialno";
        [Column("CardSerialno", "卡流水号")]
        public int? CardSerialno { get; set; }
        #endregion

        #region 售票电脑IP
        /// <summary>
        /// SalePCIP
        /// </summary>
        [NonSerialized]
        public static string FieldSalePCIP = "SalePCIP";
        /// <summary>
        /// SalePCIP and SalePCName are kept as plain text with no format check applied here.
        /// </summary>
        [Column("SalePCIP", "售票电脑IP")]
        public string SalePCIP { get; set; }
        #endregion

        #region 售票电脑名称
        /// <summary>
        /// SalePCName
        /// </summary>
        [NonSerialized]
        public static string FieldSalePCName = "SalePCName";
        [Column("SalePCName", "售票电脑名称")]
        public string SalePCName { get; set; }
        #endregion

        #region 顺序码
        /// <summary>
        /// SortCode
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [Column("SortCode", "顺序码")]
        public int? SortCode { get; set; }
        #endregion

        #region 删除标记
        /// <summary>
        /// DeletionStateCode
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// DeletionStateCode and Enabled are plain nullable integers. This class loads them as read
        /// and filters nothing, so rows marked deleted or disabled still become entities.
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode { get; set; }
        #endregion

        #region 有效
        /// <summary>
        /// Enabled
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [Column("Enabled", "有效")]
        public int? Enabled { get; set; }
        #endregion

        #region 备注
        /// <summary>
        /// Description
        /// </summary>
        [NonSerialized]
        public static string FieldDescription = "Description";
        [Column("Description", "备注")]
        public string Description { get; set; }
        #endregion

        #region 创建日期
        /// <summary>
        /// CreateOn
        /// </summary>
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        /// <summary>
        /// CreateOn and ModifiedOn are only filled from the data source; nothing in this class
        /// stamps them with the current time.
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn { get; set; }
        #endregion

        #region 创建用户主键
        /// <summary>
        /// CreateUserId
        /// </summary>
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId { get; set; }
        #endregion

        #region 创建用户
        /// <summary>
        /// CreateBy
        /// </summary>
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [Column("CreateBy", "创建用户")]
        public string CreateBy { get; set; }
        #endregion

        #region 修改日期
        /// <summary>
        /// ModifiedOn
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn { get; set; }
        #endregion

        #region 修改用户主键
        /// <summary>
        /// ModifiedUserId
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId { get; set; }
        #endregion

        #region 修改用户
        /// <summary>
        /// ModifiedBy
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy { get; set; }
        #endregion

        #region 操作流水号
        /// <summary>
        /// OperateOrder
        /// </summary>
        [NonSerialized]
        public static string FieldOperateOrder = "OperateOrder";
        /// <summary>
        /// OperateOrder is declared last and read last in both GetFrom methods. A new column needs
        /// a property, a Field string and a line in each GetFrom before it is loaded.
        /// </summary>
        [Column("OperateOrder", "操作流水号")]
        public int? OperateOrder { get; set; }
        #endregion
        #endregion

        #region GetFrom实体复制
		
#region IDataReader
		/// <summary>
        /// 属性复制：从IDataReader读取各字段的值。
        /// </summary>
        /// <param name="dataReader"></param>
        /// <returns></returns>
        public ticketmoneylogEntity GetFrom(IDataReader dataReader)
        {
			// Each line reads one column by name from the current record and converts it to the
			// property's type. The assignments do not depend on one another, so their order
			// matters only for keeping this list in step with the DataRow overload.
			Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
			Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
			Logiccardno = BaseBusinessLogic.ConvertToString(dataReader[FieldLogiccardno]);
			Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
			Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
			ExceptionType = BaseBusinessLogic.ConvertToInt(dataReader[FieldExceptionType]);
			// The amount columns are converted one by one and never derived from each other. A
			// record with Beforemoney1 50 and Money 10 keeps whatever Aftermoney1 its own column
			// holds, whether that is 40, 60 or null.
			Money = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMoney]);
			Beforemoney1 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBeforemoney1]);
			Aftermoney1 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAftermoney1]);
			Beforemoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldBeforemoney2]);
			Aftermoney2 = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldAftermoney2]);
			Makeuser = BaseBusinessLogic.ConvertToString(dataReader[FieldMakeuser]);
			TerminalNum = BaseBusinessLogic.ConvertToString(dataReader[FieldTerminalNum]);
			Mcno = BaseBusinessLogic.ConvertToString(dataReader[FieldMcno]);
			CardSerialno = BaseBusinessLogic.ConvertToInt(dataReader[FieldCardSerialno]);
			SalePCIP = BaseBusinessLogic.ConvertToString(dataReader[FieldSalePCIP]);
			SalePCName = BaseBusinessLogic.ConvertToString(dataReader[FieldSalePCName]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
			Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
			// Both date columns go through ConvertToDateTime into nullable DateTime properties,
			// the same way the other typed columns use their converters.
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
			OperateOrder = BaseBusinessLogic.ConvertToInt(dataReader[FieldOperateOrder]);
            // Returning this lets a caller create and fill an entity in one expression, such as
            // new ticketmoneylogEntity().GetFrom(reader).
            return this;
        }
#endregion
		
#region DataRow
        /// <summary>
        /// 属性复制：从DataRow读取各字段的值。
        /// </summary>
        /// <param name="dataRow"></param>
        /// <returns></returns>
        public ticketmoneylogEntity GetFrom(DataRow dataRow)
        {   
			// Uses the same column list and converters as the IDataReader overload. When a column
			// is added or renamed, both methods must change together, or entities loaded from rows
			// and from readers will differ.
			Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
			Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
			Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
			Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
			Logiccardno = BaseBusinessLogic.ConvertToString(dataRow[FieldLogiccardno]);
			Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
			Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
			ExceptionType = BaseBusinessLogic.ConvertToInt(dataRow[FieldExceptionType]);
			Money = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMoney]);
			Beforemoney1 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBeforemoney1]);
			Aftermoney1 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAftermoney1]);
			Beforemoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldBeforemoney2]);
			Aftermoney2 = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldAftermoney2]);
			Makeuser = BaseBusinessLogic.ConvertToString(dataRow[FieldMakeuser]);
			TerminalNum = BaseBusinessLogic.ConvertToString(dataRow[FieldTerminalNum]);
			Mcno = BaseBusinessLogic.ConvertToString(dataRow[FieldMcno]);
			CardSerialno = BaseBusinessLogic.ConvertToInt(dataRow[FieldCardSerialno]);
			SalePCIP = BaseBusinessLogic.ConvertToString(dataRow[FieldSalePCIP]);
			SalePCName = BaseBusinessLogic.ConvertToString(dataRow[FieldSalePCName]);
			SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
			DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
			Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
			Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
			CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
			CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
			CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
			ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
			ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
			ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
			// The assignments run in sequence with no rollback. If the row's table lacks the
			// OperateOrder column, the indexer throws after every earlier property has already
			// been overwritten, leaving the entity partly refilled.
			OperateOrder = BaseBusinessLogic.ConvertToInt(dataRow[FieldOperateOrder]);
            // Returns this, the same object that the DataRow constructor and GetSingle fill.
            return this;
        }
#endregion
#endregion
    }
}
