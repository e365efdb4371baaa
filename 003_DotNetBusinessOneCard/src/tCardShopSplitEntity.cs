/*
 * Maps one row of the t_CardShopSplit table to a serializable object with nullable properties,
 * loaded from a DataRow, an IDataReader or the first row of a DataTable. Every loading path ends
 * in one of the two GetFrom overloads. Each overload looks up every column by the name held in its
 * static Field constant and converts it through BaseBusinessLogic into the property's type.
 * GetSingle overwrites this instance from a table, while GetList builds a new instance for each
 * row. The column list is repeated in the backing fields, the properties, the Field constants and
 * both GetFrom bodies, so these must be changed together.
 */
using System;
using System.Collections.Generic;
using System.Data;

using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// tCardShopSplitEntity
    /// </summary>
    [Serializable]
    public class tCardShopSplitEntity : BaseEntity
    {

        /// <summary>
        /// Leaves every backing field null; a caller can set properties directly or call a GetFrom
        /// overload later, which returns this so it can be chained after new.
        /// </summary>
        public tCardShopSplitEntity()
        { }

        public tCardShopSplitEntity(DataRow dataRow)
        {
            // Copies all listed columns from the row in one step; the row's table must contain
            // every column named by the Field constants, because the DataRow string indexer throws
            // ArgumentException for an unknown column.
            this.GetFrom(dataRow);
        }

        public tCardShopSplitEntity(IDataReader dataReader)
        {
            // Reads the record the reader is currently on; nothing here calls Read, so the caller
            // must have advanced the reader to a valid record first, and the reader stays open and
            // remains the caller's to close.
            this.GetFrom(dataReader);
        }

        public tCardShopSplitEntity(DataTable dataTable)
        {
            // The return value of GetSingle is dropped here, so for a null or empty table the
            // constructor still completes and yields an instance with every field null rather than
            // a null reference; checking the result for null cannot detect that case.
            this.GetSingle(dataTable);
        }

        #region 扩展代码

        /// <summary>
        /// 获取单体.
        /// </summary>
        public tCardShopSplitEntity GetSingle(DataTable dataTable)
        {
            // Checked before Rows is touched, so a null table does not throw; example: a table
            // with 0 rows returns null, and this instance keeps whatever values it already held.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is read; example: with three rows, row 0 fills the properties,
            // the break ends the loop, and rows 1 and 2 are ignored with no check that the match
            // was unique.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Overwrites every listed property of this instance, so values set before the call
                // are lost.
                this.GetFrom(dataRow);
                // Without this break every row would be copied in turn and the last row would win.
                break;
            }
            // Returns the same instance, now holding row 0, so new
            // tCardShopSplitEntity().GetSingle(table) can be used as an expression.
            return this;
        }

        /// <summary>
        /// 获取列表.
        /// </summary>
        public List<tCardShopSplitEntity> GetList(DataTable dataTable)
        {
            // A new list is built on every call; example: a table with 0 rows gives an empty list,
            // never null, and 3 rows give 3 entries in table order.
            List<tCardShopSplitEntity> entityList = new List<tCardShopSplitEntity>();
            // There is no null check here as there is in GetSingle, so a null table throws
            // NullReferenceException when Rows is read.
            foreach (DataRow dataRow in dataTable.Rows)
            {
                // Each row gets its own instance through the DataRow constructor; this instance is
                // never changed, so calling the method on an empty entity works the same.
                entityList.Add(new tCardShopSplitEntity(dataRow));
            }
            return entityList;
        }

        /// <summary>
        /// 从数据行读取.
        /// </summary>
        public tCardShopSplitEntity GetFrom(DataRow dataRow)
        {
            // Each column is read by name through its Field constant and passed to the
            // BaseBusinessLogic helper that matches the property type: ConvertToInt for int?,
            // ConvertToString for string, ConvertToDateTime for DateTime?, ConvertToDecimal for
            // decimal?. The assignments are independent, so their order does not matter, but if
            // one lookup throws, the properties assigned before it are already overwritten.
            Id = BaseBusinessLogic.ConvertToInt(dataRow[FieldId]);
            Code = BaseBusinessLogic.ConvertToString(dataRow[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataRow[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataRow[FieldCardno]);
            Makedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldMakedate]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataRow[FieldKind_no]);
            KindName = BaseBusinessLogic.ConvertToString(dataRow[FieldKindName]);
            Makeuser = BaseBusinessLogic.ConvertToString(dataRow[FieldMakeuser]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataRow[FieldOrderno]);
            Saletimes = BaseBusinessLogic.ConvertToInt(dataRow[FieldSaletimes]);
            // Price, Rec_money and Splitmoney are converted to decimal to match their decimal?
            // properties, which keeps money amounts exact in base 10 rather than subject to binary
            // rounding.
            Price = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldPrice]);
            Rec_money = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldRec_money]);
            VIPMode = BaseBusinessLogic.ConvertToInt(dataRow[FieldVIPMode]);
            Paidtype = BaseBusinessLogic.ConvertToInt(dataRow[FieldPaidtype]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialNM]);
            Socialno = BaseBusinessLogic.ConvertToString(dataRow[FieldSocialno]);
            Saledate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldSaledate]);
            Usedate = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldUsedate]);
            MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataRow[FieldMerchantInfoID]);
            SplitRulesId = BaseBusinessLogic.ConvertToInt(dataRow[FieldSplitRulesId]);
            Shopid = BaseBusinessLogic.ConvertToInt(dataRow[FieldShopid]);
            Splitmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[FieldSplitmoney]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldSortCode]);
            // DeletionStateCode and Enabled are copied as numbers into int? properties, not as
            // bool, so code reading them has to compare numeric values.
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataRow[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataRow[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldCreateOn]);
            // The user id columns are read as strings, unlike this table's int Id, so they need
            // not be numeric.
            CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataRow[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[FieldModifiedBy]);
            // Returning this allows chaining, as in new tCardShopSplitEntity().GetFrom(row).
            return this;
        }

        /// <summary>
        /// 从数据流读取.
        /// </summary>
        public tCardShopSplitEntity GetFrom(IDataReader dataReader)
        {
            // Mirrors GetFrom(DataRow) column for column; a column added to one overload must be
            // added to the other, or entities loaded through a reader and through a table will
            // differ.
            Id = BaseBusinessLogic.ConvertToInt(dataReader[FieldId]);
            // The IDataReader indexer is implemented by the data provider, so how a missing column
            // name fails depends on that provider, not on this class.
            Code = BaseBusinessLogic.ConvertToString(dataReader[FieldCode]);
            Name = BaseBusinessLogic.ConvertToString(dataReader[FieldName]);
            Cardno = BaseBusinessLogic.ConvertToString(dataReader[FieldCardno]);
            Makedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldMakedate]);
            Kind_no = BaseBusinessLogic.ConvertToInt(dataReader[FieldKind_no]);
            KindName = BaseBusinessLogic.ConvertToString(dataReader[FieldKindName]);
            Makeuser = BaseBusinessLogic.ConvertToString(dataReader[FieldMakeuser]);
            Orderno = BaseBusinessLogic.ConvertToInt(dataReader[FieldOrderno]);
            Saletimes = BaseBusinessLogic.ConvertToInt(dataReader[FieldSaletimes]);
            Price = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldPrice]);
            Rec_money = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldRec_money]);
            VIPMode = BaseBusinessLogic.ConvertToInt(dataReader[FieldVIPMode]);
            Paidtype = BaseBusinessLogic.ConvertToInt(dataReader[FieldPaidtype]);
            SocialNM = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialNM]);
            Socialno = BaseBusinessLogic.ConvertToString(dataReader[FieldSocialno]);
            Saledate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldSaledate]);
            Usedate = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldUsedate]);
            MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataReader[FieldMerchantInfoID]);
            SplitRulesId = BaseBusinessLogic.ConvertToInt(dataReader[FieldSplitRulesId]);
            Shopid = BaseBusinessLogic.ConvertToInt(dataReader[FieldShopid]);
            Splitmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[FieldSplitmoney]);
            SortCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldSortCode]);
            DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[FieldDeletionStateCode]);
            Enabled = BaseBusinessLogic.ConvertToInt(dataReader[FieldEnabled]);
            Description = BaseBusinessLogic.ConvertToString(dataReader[FieldDescription]);
            CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldCreateOn]);
            CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateUserId]);
            CreateBy = BaseBusinessLogic.ConvertToString(dataReader[FieldCreateBy]);
            ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[FieldModifiedOn]);
            ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedUserId]);
            ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[FieldModifiedBy]);
            // The reader position is left unchanged, so a caller looping with while
            // (reader.Read()) can build one entity per record by calling the reader constructor
            // each time.
            return this;
        }

        #endregion

        #region IEntity 成员

        /// <summary>
        /// 表名.
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_CardShopSplit";

        /// <summary>
        /// 键是否自增.
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        /// <summary>
        /// Each backing field starts as null and every value-typed field is nullable, so a fresh
        /// instance can tell an unloaded column from a real 0 or DateTime.MinValue.
        /// </summary>
        private int? id = null;
        private string code = null;
        private string name = null;
        private string cardno = null;
        private DateTime? makedate = null;
        private int? kind_no = null;
        private string kindName = null;
        private string makeuser = null;
        private int? orderno = null;
        private int? saletimes = null;
        private decimal? price = null;
        private decimal? rec_money = null;
        private int? vIPMode = null;
        private int? paidtype = null;
        private string socialNM = null;
        private string socialno = null;
        private DateTime? saledate = null;
        private DateTime? usedate = null;
        private int? merchantInfoID = null;
        private int? splitRulesId = null;
        private int? shopid = null;
        /// <summary>
        /// splitmoney is held apart from price and rec_money; nothing in this class derives it from
        /// them or checks that the amounts agree.
        /// </summary>
        private decimal? splitmoney = null;
        private int? sortCode = null;
        private int? deletionStateCode = null;
        private int? enabled = null;
        private string description = null;
        private DateTime? createOn = null;
        private string createUserId = null;
        private string createBy = null;
        private DateTime? modifiedOn = null;
        private string modifiedUserId = null;
        private string modifiedBy = null;

        /// <summary>
        /// 获取或设置 Id
        /// 主键
        /// </summary>
        [ColumnAttribute("Id", "主键")]
        public int? Id
        {
            // Getter and setter are plain pass-throughs with no validation, conversion or change
            // tracking, so null or a negative Id is stored exactly as given; the same holds for
            // every property below.
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

        /// <summary>
        /// 获取或设置 Code
        /// 编号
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
                code = value;
            }
        }

        /// <summary>
        /// 获取或设置 Name
        /// 名称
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
                name = value;
            }
        }

        /// <summary>
        /// 获取或设置 Cardno
        /// 票号
        /// </summary>
        [ColumnAttribute("Cardno", "票号物理卡号二维码")]
        public string Cardno
        {
            get
            {
                // Kept as a string, so values with leading zeros or letters survive unchanged,
                // unlike the int? number columns.
                return cardno;
            }
            set
            {
                cardno = value;
            }
        }

        /// <summary>
        /// 获取或设置 Makedate
        /// 分摊时间
        /// </summary>
        [ColumnAttribute("Makedate", "分摊时间")]
        public DateTime? Makedate
        {
            get
            {
                return makedate;
            }
            set
            {
                makedate = value;
            }
        }

        /// <summary>
        /// 获取或设置 Kind_no
        /// 卡类
        /// </summary>
        [ColumnAttribute("Kind_no", "卡类")]
        public int? Kind_no
        {
            get
            {
                return kind_no;
            }
            set
            {
                kind_no = value;
            }
        }

        /// <summary>
        /// 获取或设置 KindName
        /// 票类名称
        /// </summary>
        [ColumnAttribute("KindName", "票类名称")]
        public string KindName
        {
            get
            {
                return kindName;
            }
            set
            {
                kindName = value;
            }
        }

        /// <summary>
        /// 获取或设置 Makeuser
        /// 售票员
        /// </summary>
        [ColumnAttribute("Makeuser", "售票员")]
        public string Makeuser
        {
            get
            {
                return makeuser;
            }
            set
            {
                makeuser = value;
            }
        }

        /// <summary>
        /// 获取或设置 Orderno
        /// 售票单号
        /// </summary>
        [ColumnAttribute("Orderno", "售票单号")]
        public int? Orderno
        {
            get
            {
                // Held as int?, so unlike Code or Cardno this order number cannot carry leading
                // zeros or letters.
                return orderno;
            }
            set
            {
                orderno = value;
            }
        }

        /// <summary>
        /// 获取或设置 Saletimes
        /// 人次
        /// </summary>
        [ColumnAttribute("Saletimes", "人次")]
        public int? Saletimes
        {
            get
            {
                return saletimes;
            }
            set
            {
                saletimes = value;
            }
        }

        /// <summary>
        /// 获取或设置 Price
        /// 结算价格
        /// </summary>
        [ColumnAttribute("Price", "结算价格")]
        public decimal? Price
        {
            get
            {
                return price;
            }
            set
            {
                price = value;
            }
        }

        /// <summary>
        /// 获取或设置 Rec_money
        /// 售票金额
        /// </summary>
        [ColumnAttribute("Rec_money", "售票金额")]
        public decimal? Rec_money
        {
            get
            {
                return rec_money;
            }
            set
            {
                rec_money = value;
            }
        }

        /// <summary>
        /// 获取或设置 VIPMode
        /// 产品类型
        /// </summary>
        [ColumnAttribute("VIPMode", "产品类型")]
        public int? VIPMode
        {
            get
            {
                return vIPMode;
            }
            set
            {
                vIPMode = value;
            }
        }

        /// <summary>
        /// 获取或设置 Paidtype
        /// 售票系统
        /// </summary>
        [ColumnAttribute("Paidtype", "售票系统")]
        public int? Paidtype
        {
            get
            {
                return paidtype;
            }
            set
            {
                paidtype = value;
            }
        }

        /// <summary>
        /// 获取或设置 SocialNM
        /// 购票单位
        /// </summary>
        [ColumnAttribute("SocialNM", "购票单位名称")]
        public string SocialNM
        {
            get
            {
                return socialNM;
            }
            set
            {
                socialNM = value;
            }
        }

        /// <summary>
        /// 获取或设置 Socialno
        /// 购票单位编号
        /// </summary>
        [ColumnAttribute("Socialno", "购票单位编号")]
        public string Socialno
        {
            get
            {
                return socialno;
            }
            set
            {
                socialno = value;
            }
        }

        /// <summary>
        /// 获取或设置 Saledate
        /// 销售时间
        /// </summary>
        [ColumnAttribute("Saledate", "销售日期")]
        public DateTime? Saledate
        {
            get
            {
                // Saledate and Usedate are separate nullable values; nothing here requires Usedate
                // to be set, or to be later than Saledate.
                return saledate;
            }
            set
            {
                saledate = value;
            }
        }

        /// <summary>
        /// 获取或设置 Usedate
        /// 核销日期
        /// </summary>
        [ColumnAttribute("Usedate", "核销时间")]
        public DateTime? Usedate
        {
            get
            {
                return usedate;
            }
            set
            {
                usedate = value;
            }
        }

        /// <summary>
        /// 获取或设置 MerchantInfoID
        /// 售票站点
        /// </summary>
        [ColumnAttribute("MerchantInfoID", "售票站点id")]
        public int? MerchantInfoID
        {
            get
            {
                return merchantInfoID;
            }
            set
            {
                merchantInfoID = value;
            }
        }

        /// <summary>
        /// 获取或设置 SplitRulesId
        /// 分摊规则
        /// </summary>
        [ColumnAttribute("SplitRulesId", "分摊规则id")]
        public int? SplitRulesId
        {
            get
            {
                // Only the rule's numeric key is held; no rule object is loaded or checked here,
                // and the same is true of Shopid and MerchantInfoID.
                return splitRulesId;
            }
            set
            {
                splitRulesId = value;
            }
        }

        /// <summary>
        /// 获取或设置 Shopid
        /// 营收归属门店
        /// </summary>
        [ColumnAttribute("Shopid", "营收归属门店id")]
        public int? Shopid
        {
            get
            {
                return shopid;
            }
            set
            {
                shopid = value;
            }
        }

        /// <summary>
        /// 获取或设置 Splitmoney
        /// 分摊金额
        /// </summary>
        [ColumnAttribute("Splitmoney", "分摊金额")]
        public decimal? Splitmoney
        {
            get
            {
                // Whoever assigns this value decides how it relates to Price and Rec_money; the
                // setter accepts any decimal, including negative amounts or null.
                return splitmoney;
            }
            set
            {
                splitmoney = value;
            }
        }

        /// <summary>
        /// 获取或设置 SortCode
        /// 顺序码
        /// </summary>
        [ColumnAttribute("SortCode", "顺序码")]
        public int? SortCode
        {
            get
            {
                return sortCode;
            }
            set
            {
                sortCode = value;
            }
        }

        /// <summary>
        /// 获取或设置 DeletionStateCode
        /// 删除标记
        /// </summary>
        [ColumnAttribute("DeletionStateCode", "删除标记")]
        public int? DeletionStateCode
        {
            get
            {
                // A plain int? with no meaning applied in this class; setting it changes nothing
                // in the database until the entity is saved by other code.
                return deletionStateCode;
            }
            set
            {
                deletionStateCode = value;
            }
        }

        /// <summary>
        /// 获取或设置 Enabled
        /// 有效
        /// </summary>
        [ColumnAttribute("Enabled", "有效")]
        public int? Enabled
        {
            get
            {
                // Stored as int? rather than bool, so values other than 0 and 1 are accepted as
                // given.
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// 获取或设置 Description
        /// 备注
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
                description = value;
            }
        }

        /// <summary>
        /// 获取或设置 CreateOn
        /// 创建日期
        /// </summary>
        [ColumnAttribute("CreateOn", "创建日期")]
        public DateTime? CreateOn
        {
            get
            {
                // The audit values are not filled in automatically by any setter; whoever saves
                // the entity must assign CreateOn, CreateBy and the Modified values.
                return createOn;
            }
            set
            {
                createOn = value;
            }
        }

        /// <summary>
        /// 获取或设置 CreateUserId
        /// 创建用户主键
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
                createUserId = value;
            }
        }

        /// <summary>
        /// 获取或设置 CreateBy
        /// 创建用户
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
                createBy = value;
            }
        }

        /// <summary>
        /// 获取或设置 ModifiedOn
        /// 修改日期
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
                modifiedOn = value;
            }
        }

        /// <summary>
        /// 获取或设置 ModifiedUserId
        /// 修改用户主键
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
                modifiedUserId = value;
            }
        }

        /// <summary>
        /// 获取或设置 ModifiedBy
        /// 修改用户
        /// </summary>
        [ColumnAttribute("ModifiedBy", "修改用户")]
        public string ModifiedBy
        {
            get
            {
                // Last mapped property. The Field constants that follow give each column name used
                // by GetFrom; they are public static non-readonly strings, so reassigning one
                // changes the lookups of every later GetFrom call in the process.
                return modifiedBy;
            }
            set
            {
                modifiedBy = value;
            }
        }


        /// <summary>
        /// 主键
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
        /// 票号
        /// </summary>
        [NonSerialized]
        public static string FieldCardno = "Cardno";
        /// <summary>
        /// 分摊时间
        /// </summary>
        [NonSerialized]
        public static string FieldMakedate = "Makedate";
        /// <summary>
        /// 卡类
        /// </summary>
        [NonSerialized]
        public static string FieldKind_no = "Kind_no";
        /// <summary>
        /// 票类名称
        /// </summary>
        [NonSerialized]
        public static string FieldKindName = "KindName";
        /// <summary>
        /// 售票员
        /// </summary>
        [NonSerialized]
        public static string FieldMakeuser = "Makeuser";
        /// <summary>
        /// 售票单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        /// <summary>
        /// 人次
        /// </summary>
        [NonSerialized]
        public static string FieldSaletimes = "Saletimes";
        /// <summary>
        /// 结算价格
        /// </summary>
        [NonSerialized]
        public static string FieldPrice = "Price";
        /// <summary>
        /// 售票金额
        /// </summary>
        [NonSerialized]
        public static string FieldRec_money = "Rec_money";
        /// <summary>
        /// 产品类型
        /// </summary>
        [NonSerialized]
        public static string FieldVIPMode = "VIPMode";
        /// <summary>
        /// 售票系统
        /// </summary>
        [NonSerialized]
        public static string FieldPaidtype = "Paidtype";
        /// <summary>
        /// 购票单位名称
        /// </summary>
        [NonSerialized]
        public static string FieldSocialNM = "SocialNM";
        /// <summary>
        /// 购票单位编号
        /// </summary>
        [NonSerialized]
        public static string FieldSocialno = "Socialno";
        /// <summary>
        /// 销售日期
        /// </summary>
        [NonSerialized]
        public static string FieldSaledate = "Saledate";
        /// <summary>
        /// 核销时间
        /// </summary>
        [NonSerialized]
        public static string FieldUsedate = "Usedate";
        /// <summary>
        /// 售票站点
        /// </summary>
        [NonSerialized]
        public static string FieldMerchantInfoID = "MerchantInfoID";
        /// <summary>
        /// 分摊规则
        /// </summary>
        [NonSerialized]
        public static string FieldSplitRulesId = "SplitRulesId";
        /// <summary>
        /// 营收归属门店
        /// </summary>
        [NonSerialized]
        public static string FieldShopid = "Shopid";
        /// <summary>
        /// 分摊金额
        /// </summary>
        [NonSerialized]
        public static string FieldSplitmoney = "Splitmoney";
        /// <summary>
        /// 顺序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// 删除标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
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
