/*
 * Maps one record of the tRentRecordDetail table onto a serializable entity. Static strings hold
 * the column names, and nullable backing fields sit behind pass-through properties carrying
 * matching Column attributes. Constructors fill the object from a DataRow, an IDataReader or a
 * DataTable. Both GetFrom overloads read all 25 columns by those static names and convert each one
 * with a BaseBusinessLogic helper, so the source must expose every column. GetSingle copies only
 * the first row of a table into the current instance, while GetList creates a separate entity for
 * each row.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Data.SqlClient;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
	/// <summary>
    /// 表:tRentRecordDetail(tRentRecordDetail)
	/// </summary>
    [Serializable]
	public class tRentRecordDetailEntity : BaseEntity
	{
        #region 静态属性
        /// <summary>
        /// The Field strings that follow are the exact keys GetFrom passes to the row or reader
        /// indexer, so each one must match a column name in the query result for this table.
        /// </summary>
        [NonSerialized]
        public static string TableName = "tRentRecordDetail";
        /// <summary>
        /// Records that the Id key is not an identity column in the table; nothing in this class
        /// reads the flag.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = false;
        /// <summary>
        /// Each Field string repeats the name given to the Column attribute on its property (here
        /// "Id" on Id), so renaming a column means changing both places together.
        /// </summary>
        [NonSerialized]
        public static string FieldId = "Id";
        [NonSerialized]
        public static string FieldCode = "Code";
        [NonSerialized]
        public static string FieldName = "Name";
        /// <summary>
        /// YJ, DCMoney, MoneyIn and MoneyOut are the four columns converted with ConvertToDecimal;
        /// every other column uses the string, int or date helper matching its property type.
        /// </summary>
        [NonSerialized]
        public static string FieldYJ = "YJ";
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        [NonSerialized]
        public static string FieldCountType = "CountType";
        [NonSerialized]
        public static string FieldDCMoney = "DCMoney";
        [NonSerialized]
        public static string FieldMainID = "MainID";
        [NonSerialized]
        public static string FieldKindNo = "KindNo";
        [NonSerialized]
        public static string FieldMerchantID = "MerchantID";
        [NonSerialized]
        public static string FieldLoginDate = "LoginDate";
        /// <summary>
        /// BackCount and RentCount are stored independently; nothing in this class checks one
        /// against the other or derives one from the other.
        /// </summary>
        [NonSerialized]
        public static string FieldBackCount = "BackCount";
        [NonSerialized]
        public static string FieldRentCount = "RentCount";
        [NonSerialized]
        public static string FieldDes = "Des";
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        [NonSerialized]
        public static string FieldDescription = "Description";
        [NonSerialized]
        public static string FieldCreateBy = "CreateBy";
        [NonSerialized]
        public static string FieldCreateOn = "CreateOn";
        [NonSerialized]
        public static string FieldCreateUserId = "CreateUserId";
        [NonSerialized]
        public static string FieldModifiedOn = "ModifiedOn";
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        [NonSerialized]
        public static string FieldMoneyIn = "MoneyIn";
        [NonSerialized]
        public static string FieldMoneyOut = "MoneyOut";
        #endregion

        #region 字段
        /// <summary>
        /// One backing field per column, declared in the same order as the Field strings and as the
        /// assignments in GetFrom; value-type columns use nullable types so a property can hold no
        /// value.
        /// </summary>
        private string id;
        private string code;
        private string name;
        private decimal? yJ;
        private int? sortCode;
        private int? deletionStateCode;
        private int? countType;
        private decimal? dCMoney;
        private string mainID;
        private string kindNo;
        private string merchantID;
        private DateTime? loginDate;
        private int? backCount;
        private int? rentCount;
        private string des;
        private int? enabled;
        private string description;
        private string createBy;
        private DateTime? createOn;
        private string createUserId;
        private DateTime? modifiedOn;
        private string modifiedUserId;
        private string modifiedBy;
        private decimal? moneyIn;
        private decimal? moneyOut;
        #endregion

        #region 属性
        /// <summary>
        /// 主键
        /// </summary>
        [Column("Id", "主键")]
        public string Id
        {
            // This accessor and every one below stores and returns the value unchanged, with no
            // validation, so any value, including null, reaches the field exactly as given.
            get { return this.id; }
            set { this.id = value; }
        }

        /// <summary>
        /// Code
        /// </summary>
        [Column("Code", "Code")]
        public string Code
        {
            get { return this.code; }
            set { this.code = value; }
        }

        /// <summary>
        /// name
        /// </summary>
        [Column("Name", "name")]
        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        /// <summary>
        /// 押金单价
        /// </summary>
        [Column("YJ", "押金单价")]
        public decimal? YJ
        {
            get { return this.yJ; }
            set { this.yJ = value; }
        }

        /// <summary>
        /// 排序码
        /// </summary>
        [Column("SortCode", "排序码")]
        public int? SortCode
        {
            get { return this.sortCode; }
            set { this.sortCode = value; }
        }

        /// <summary>
        /// 删除标记
        /// </summary>
        [Column("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get { return this.deletionStateCode; }
            set { this.deletionStateCode = value; }
        }

        /// <summary>
        /// 收费模式
        /// </summary>
        [Column("CountType", "收费模式")]
        public int? CountType
        {
            get { return this.countType; }
            set { this.countType = value; }
        }

        /// <summary>
        /// 固定收费单价
        /// </summary>
        [Column("DCMoney", "固定收费单价")]
        public decimal? DCMoney
        {
            get { return this.dCMoney; }
            set { this.dCMoney = value; }
        }

        /// <summary>
        /// 主表ID
        /// </summary>
        [Column("MainID", "主表ID")]
        public string MainID
        {
            get { return this.mainID; }
            set { this.mainID = value; }
        }

        /// <summary>
        /// 租赁物品ID
        /// </summary>
        [Column("KindNo", "租赁物品ID")]
        public string KindNo
        {
            get { return this.kindNo; }
            set { this.kindNo = value; }
        }

        /// <summary>
        /// 所属门店
        /// </summary>
        [Column("MerchantID", "所属门店")]
        public string MerchantID
        {
            get { return this.merchantID; }
            set { this.merchantID = value; }
        }

        /// <summary>
        /// 租赁日期
        /// </summary>
        [Column("LoginDate", "租赁日期")]
        public DateTime? LoginDate
        {
            get { return this.loginDate; }
            set { this.loginDate = value; }
        }

        /// <summary>
        /// 已退数量
        /// </summary>
        [Column("BackCount", "已退数量")]
        public int? BackCount
        {
            get { return this.backCount; }
            set { this.backCount = value; }
        }

        /// <summary>
        /// 租赁数量
        /// </summary>
        [Column("RentCount", "租赁数量")]
        public int? RentCount
        {
            get { return this.rentCount; }
            set { this.rentCount = value; }
        }

        /// <summary>
        /// 备注说明
        /// </summary>
        [Column("Des", "备注说明")]
        public string Des
        {
            get { return this.des; }
            set { this.des = value; }
        }

        /// <summary>
        /// 有效
        /// </summary>
        [Column("Enabled", "有效")]
        public int? Enabled
        {
            get { return this.enabled; }
            set { this.enabled = value; }
        }

        /// <summary>
        /// 备注
        /// </summary>
        [Column("Description", "备注")]
        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        /// <summary>
        /// 创建用户
        /// </summary>
        [Column("CreateBy", "创建用户")]
        public string CreateBy
        {
            get { return this.createBy; }
            set { this.createBy = value; }
        }

        /// <summary>
        /// 创建日期
        /// </summary>
        [Column("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get { return this.createOn; }
            set { this.createOn = value; }
        }

        /// <summary>
        /// 创建用户主键
        /// </summary>
        [Column("CreateUserId", "创建用户主键")]
        public string CreateUserId
        {
            get { return this.createUserId; }
            set { this.createUserId = value; }
        }

        /// <summary>
        /// 修改日期
        /// </summary>
        [Column("ModifiedOn", "修改日期")]
        public DateTime? ModifiedOn
        {
            get { return this.modifiedOn; }
            set { this.modifiedOn = value; }
        }

        /// <summary>
        /// 修改用户主键
        /// </summary>
        [Column("ModifiedUserId", "修改用户主键")]
        public string ModifiedUserId
        {
            get { return this.modifiedUserId; }
            set { this.modifiedUserId = value; }
        }

        /// <summary>
        /// 修改用户
        /// </summary>
        [Column("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get { return this.modifiedBy; }
            set { this.modifiedBy = value; }
        }

        /// <summary>
        /// 收款金额
        /// </summary>
        [Column("MoneyIn", "收款金额")]
        public decimal? MoneyIn
        {
            get { return this.moneyIn; }
            set { this.moneyIn = value; }
        }

        /// <summary>
        /// 退款金额
        /// </summary>
        [Column("MoneyOut", "退款金额")]
        public decimal? MoneyOut
        {
            get { return this.moneyOut; }
            set { this.moneyOut = value; }
        }

        #endregion

        #region 构造函数
        
        /// <summary>
        /// Leaves every backing field at its default, so all 25 properties start as null; suited to
        /// building a record by setting properties one at a time.
        /// </summary>
        public tRentRecordDetailEntity()
        {
        }
        /// <summary>
        /// 构造函数
        /// <param name="dataRow">DataRow</param>
        /// </summary>
        public tRentRecordDetailEntity(DataRow dataRow)
		{
			// Fills every property from the named columns of the row; a row lacking any of the 25
			// columns makes GetFrom throw before construction finishes.
			this.GetFrom(dataRow);
		}

        /// <summary>
        /// 构造函数
        /// <param name="dataReader">dataReader</param>
        /// </summary>
        public tRentRecordDetailEntity(IDataReader dataReader)
		{
			// The reader must already be positioned on a record, because GetFrom reads the current
			// record and does not call Read itself.
			this.GetFrom(dataReader);
		}

        /// <summary>
        /// 构造函数
        /// <param name="dataTable">DataTable</param>
        /// </summary>
        public tRentRecordDetailEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded here, so a null or empty table neither
            // fails nor yields null: the new entity simply keeps all properties null.
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// 构造函数得到一条记录
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public tRentRecordDetailEntity GetSingle(DataTable dataTable)
        {
            // Null and zero-row tables both return null instead of throwing, and the instance is
            // left untouched in that case.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                // The loop stops after its first pass, so only Rows[0] is copied; for a table with
                // 3 rows the entity gets the values of row 0, and rows 1 and 2 are ignored.
                foreach (DataRow dataRow in dataTable.Rows)
                {
                    this.GetFrom(dataRow);
                    break;
                }
                // Returns the same instance that was filled, not a new object, so the caller's
                // reference and the returned one see the same values.
                return this;
            }
        }

        /// <summary>
        /// 构造函数得到实体列表
        /// </summary>
        /// <param name="dataTable"></param>
        /// <returns></returns>
        public List<tRentRecordDetailEntity> GetList(DataTable dataTable)
        {
            // Each row becomes a fresh entity through the DataRow constructor, and the instance
            // this is called on stays unchanged. dataTable must not be null because its Rows are
            // read directly. A table with no rows gives an empty list, and one with 4 rows gives 4
            // separate entities in row order.
            List<tRentRecordDetailEntity> entitys = new List<tRentRecordDetailEntity>();
            foreach (DataRow dataRow in dataTable.Rows)
            {
                entitys.Add(new tRentRecordDetailEntity(dataRow));
            }
            return entitys;
        }

       
        /// <summary>
        /// 为实体赋值
        /// </summary>
        /// <param name="DataRow">DataRow</param>
        public tRentRecordDetailEntity GetFrom(DataRow dataRow)
		{
                        // All 25 columns are read by their Field names, so the row's table must
                        // contain every one; DataRow's indexer throws ArgumentException for an
                        // unknown column name. Every property is overwritten, including any set
                        // earlier, so calling this on an existing entity replaces its whole state.
                        this.Id = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldId]);
            this.Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            this.Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            this.YJ = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[FieldYJ]);
            this.SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            this.DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            this.CountType = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldCountType]);
            this.DCMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[FieldDCMoney]);
            this.MainID = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldMainID]);
            this.KindNo = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldKindNo]);
            this.MerchantID = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldMerchantID]);
            this.LoginDate = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[FieldLoginDate]);
            this.BackCount = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldBackCount]);
            this.RentCount = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldRentCount]);
            this.Des = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldDes]);
            this.Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            this.Description = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            this.CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            this.CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            this.CreateUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            this.ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            this.ModifiedUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            this.ModifiedBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            this.MoneyIn = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMoneyIn]);
            this.MoneyOut = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataRow[FieldMoneyOut]);
            // Returns this so a caller can use the filled entity in the same expression, as
            // GetSingle relies on when it returns the instance.
            return this;
        }

        /// <summary>
        /// 为实体赋值
        /// </summary>
        /// <param name="IDataReader">IDataReader</param>
        public tRentRecordDetailEntity GetFrom(IDataReader dataReader)
		{
                        // Reads the reader's current record, so Read() must already have returned
                        // true. The column list and conversions mirror the DataRow overload line
                        // for line, so a new column has to be added to both overloads, to the
                        // Field strings and to the properties.
                        this.Id = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldId]);
            this.Code = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            this.Name = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            this.YJ = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[FieldYJ]);
            this.SortCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            this.DeletionStateCode = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            this.CountType = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldCountType]);
            this.DCMoney = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[FieldDCMoney]);
            this.MainID = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldMainID]);
            this.KindNo = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldKindNo]);
            this.MerchantID = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldMerchantID]);
            this.LoginDate = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[FieldLoginDate]);
            this.BackCount = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldBackCount]);
            this.RentCount = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldRentCount]);
            this.Des = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldDes]);
            this.Enabled = DotNet.Utilities.BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            this.Description = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            this.CreateBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            this.CreateOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            this.CreateUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            this.ModifiedOn = DotNet.Utilities.BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            this.ModifiedUserId = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            this.ModifiedBy = DotNet.Utilities.BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            this.MoneyIn = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMoneyIn]);
            this.MoneyOut = DotNet.Utilities.BaseBusinessLogic.ConvertToDecimal(dataReader[FieldMoneyOut]);
            // Neither advances nor closes the reader; the caller keeps that control and can call
            // Read() again and pass the reader to a new entity for the next record.
            return this;
        }
        #endregion
    }
}
