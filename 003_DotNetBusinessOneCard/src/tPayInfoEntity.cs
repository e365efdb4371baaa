/*
 * Holds one row of the t_PayInfo table as a serializable object, with one nullable property per
 * column, and fills it from ADO.NET data. The GetFrom overloads copy a DataRow, or the current
 * record of an IDataReader, column by column. Each value passes through a BaseBusinessLogic
 * conversion helper before it is stored. GetSingle and the DataTable constructor reuse that path
 * for the first row of a table, while GetList builds a fresh entity for each row. Column names
 * come from the public static Field strings at the end of the class, so those strings, the Column
 * attributes and both GetFrom bodies must be changed together when a column is added or renamed.
 */
using System; 
using System.Data; 
using System.Collections.Generic;
using DotNet.Utilities;

namespace DotNet.Business.OneCard
{
    /// <summary>
    /// Instances are serializable, so the private backing fields below are carried with the object;
    /// the static Field strings belong to the class and are not part of any instance's serialized
    /// state.
    /// </summary>
    [Serializable]
	public class tPayInfoEntity : BaseEntity
	{
	
		/// <summary>
		/// tPayInfoEntity
		/// </summary>
		public tPayInfoEntity()
		{}
		
		#region Model
		/// <summary>
		/// Backing fields for the properties below, one per column. Value types are nullable, so a
		/// column can be left unset, and every field is null right after the parameterless
		/// constructor.
		/// </summary>
		private int? id;
		private string code;
		private string name;
		/// <summary>
		/// Money amounts use decimal, which keeps base-ten values such as 0.10 exact where double
		/// would round. PayMoney, Total_fee, Cash_fee, Coupon_fee and Backmoney are stored
		/// independently, and no code here derives one from another.
		/// </summary>
		private decimal? payMoney;
		private string authCode;
		private DateTime? makeDate;
		private string outTradeNo;
		private string oriOutTradeNo;
		private DateTime? commitDate;
		/// <summary>
		/// The numeric status and its text in payStatusDesc are separate fields; nothing in this
		/// class keeps them consistent, so code that changes one must set the other itself.
		/// </summary>
		private int? payStatus;
		private string payStatusDesc;
		private string makeuser;
		private int? orderno;
		private int? payid;
		/// <summary>
		/// ordertype and payType are two separate columns held independently; neither is computed
		/// from the other here.
		/// </summary>
		private int? ordertype;
		private int? payType;
		private string transactionId;
		private DateTime? payDate;
		private decimal? totalFee;
		private decimal? cashFee;
		private decimal? couponFee;
		private string authOrderNo;
		private string openId;
		private string orderId;
		private string walletType;
		private int? scanCodePay;
		private int? sortCode;
		private int? deletionStateCode;
		/// <summary>
		/// Held as int? rather than bool, so any integer the column holds is kept as is, not only 0
		/// or 1.
		/// </summary>
		private int? enabled;
		private string payTicketdesc;
		private string description;
		private DateTime? createOn;
		private string createUserId;
		private string createBy;
		private DateTime? modifiedOn;
		private string modifiedUserId;
		private string modifiedBy;
		private string vipPhone;
		/// <summary>
		/// These ids of related records are held as plain ints; the class loads no referenced
		/// objects, so following an id needs a separate query.
		/// </summary>
		private int? tbackticketMainID;
		private int? mobilePayID;
		private int? merchantInfoID;
		private string terminal;
		private decimal? backmoney;
		private string qrcodetype;
		private string moneyAccount;
		private string appAuthToken;
		private int? moneyAccountId;
		/// <summary>
		/// 主键
		/// </summary>
		[Column("Id","主键")]
		public int? Id
		{
			// Like every property in this class, the setter stores the value as given and the
			// getter returns it unchanged. There is no validation, trimming or change tracking, so
			// callers get exactly what GetFrom or their own code assigned.
			set{ id=value;}
			get{return id;}
		}
		/// <summary>
		/// 编号
		/// </summary>
		[Column("Code","编号")]
		public string Code
		{
			set{ code=value;}
			get{return code;}
		}
		/// <summary>
		/// 名称
		/// </summary>
		[Column("Name","名称")]
		public string Name
		{
			set{ name=value;}
			get{return name;}
		}
		/// <summary>
		/// 支付金额
		/// </summary>
		[Column("PayMoney","支付金额")]
		public decimal? PayMoney
		{
			set{ payMoney=value;}
			get{return payMoney;}
		}
		/// <summary>
		/// 付款码
		/// </summary>
		[Column("Auth_code","付款码")]
		public string Auth_code
		{
			// The property and its column are named Auth_code while the field is authCode. GetFrom
			// finds the column through FieldAuth_code, so renaming the property alone would not
			// change which column is read.
			set{ authCode=value;}
			get{return authCode;}
		}
		/// <summary>
		/// 订单生成时间
		/// </summary>
		[Column("MakeDate","订单生成时间")]
		public DateTime? MakeDate
		{
			set{ makeDate=value;}
			get{return makeDate;}
		}
		/// <summary>
		/// 商户单号
		/// </summary>
		[Column("Out_trade_no","商户单号")]
		public string Out_trade_no
		{
			set{ outTradeNo=value;}
			get{return outTradeNo;}
		}
		/// <summary>
		/// 原支付商户单号
		/// </summary>
		[Column("Ori_out_trade_no","原支付商户单号")]
		public string Ori_out_trade_no
		{
			set{ oriOutTradeNo=value;}
			get{return oriOutTradeNo;}
		}
		/// <summary>
		/// 提交时间
		/// </summary>
		[Column("CommitDate","提交时间")]
		public DateTime? CommitDate
		{
			set{ commitDate=value;}
			get{return commitDate;}
		}
		/// <summary>
		/// 支付状态
		/// </summary>
		[Column("PayStatus","支付状态")]
		public int? PayStatus
		{
			// PayStatus can be null, so code that compares it with a status number has to handle
			// the unset case.
			set{ payStatus=value;}
			get{return payStatus;}
		}
		/// <summary>
		/// 支付状态描述
		/// </summary>
		[Column("PayStatusDesc","支付状态描述")]
		public string PayStatusDesc
		{
			set{ payStatusDesc=value;}
			get{return payStatusDesc;}
		}
		/// <summary>
		/// 售票员
		/// </summary>
		[Column("Makeuser","售票员")]
		public string Makeuser
		{
			set{ makeuser=value;}
			get{return makeuser;}
		}
		/// <summary>
		/// 收款单号
		/// </summary>
		[Column("Orderno","收款单号")]
		public int? Orderno
		{
			set{ orderno=value;}
			get{return orderno;}
		}
		/// <summary>
		/// 支付记录ID
		/// </summary>
		[Column("Payid","支付记录ID")]
		public int? Payid
		{
			set{ payid=value;}
			get{return payid;}
		}
		/// <summary>
		/// 支付方式
		/// </summary>
		[Column("Ordertype","支付方式")]
		public int? Ordertype
		{
			set{ ordertype=value;}
			get{return ordertype;}
		}
		/// <summary>
		/// 支付方式ID
		/// </summary>
		[Column("PayType","支付方式ID")]
		public int? PayType
		{
			set{ payType=value;}
			get{return payType;}
		}
		/// <summary>
		/// 支付交易单号
		/// </summary>
		[Column("Transaction_id","支付交易单号")]
		public string Transaction_id
		{
			set{ transactionId=value;}
			get{return transactionId;}
		}
		/// <summary>
		/// 支付时间
		/// </summary>
		[Column("PayDate","支付时间")]
		public DateTime? PayDate
		{
			set{ payDate=value;}
			get{return payDate;}
		}
		/// <summary>
		/// 支付总金额
		/// </summary>
		[Column("Total_fee","支付总金额")]
		public decimal? Total_fee
		{
			set{ totalFee=value;}
			get{return totalFee;}
		}
		/// <summary>
		/// 实际支付金额
		/// </summary>
		[Column("Cash_fee","实际支付金额")]
		public decimal? Cash_fee
		{
			set{ cashFee=value;}
			get{return cashFee;}
		}
		/// <summary>
		/// 优惠减免金额
		/// </summary>
		[Column("Coupon_fee","优惠减免金额")]
		public decimal? Coupon_fee
		{
			set{ couponFee=value;}
			get{return couponFee;}
		}
		/// <summary>
		/// 扫码机构订单号
		/// </summary>
		[Column("AuthOrderNo","扫码机构订单号")]
		public string AuthOrderNo
		{
			set{ authOrderNo=value;}
			get{return authOrderNo;}
		}
		/// <summary>
		/// 公众号/服务窗用户的唯一标识
		/// </summary>
		[Column("OpenId","公众号/服务窗用户的唯一标识")]
		public string OpenId
		{
			set{ openId=value;}
			get{return openId;}
		}
		/// <summary>
		/// 第三方订单号
		/// </summary>
		[Column("OrderId","第三方订单号")]
		public string OrderId
		{
			set{ orderId=value;}
			get{return orderId;}
		}
		/// <summary>
		/// 钱包类型
		/// </summary>
		[Column("WalletType","钱包类型")]
		public string WalletType
		{
			set{ walletType=value;}
			get{return walletType;}
		}
		/// <summary>
		/// 扫码支付
		/// </summary>
		[Column("ScanCodePay","扫码支付")]
		public int? ScanCodePay
		{
			set{ scanCodePay=value;}
			get{return scanCodePay;}
		}
		/// <summary>
		/// 顺序码
		/// </summary>
		[Column("SortCode","顺序码")]
		public int? SortCode
		{
			set{ sortCode=value;}
			get{return sortCode;}
		}
		/// <summary>
		/// 未使用退款标记
		/// </summary>
		[Column("DeletionStateCode","未使用退款标记")]
		public int? DeletionStateCode
		{
			set{ deletionStateCode=value;}
			get{return deletionStateCode;}
		}
		/// <summary>
		/// 有效
		/// </summary>
		[Column("Enabled","有效")]
		public int? Enabled
		{
			set{ enabled=value;}
			get{return enabled;}
		}
		/// <summary>
		/// 商品名称描述
		/// </summary>
		[Column("PayTicketdesc","商品名称描述")]
		public string PayTicketdesc
		{
			set{ payTicketdesc=value;}
			get{return payTicketdesc;}
		}
		/// <summary>
		/// 备注
		/// </summary>
		[Column("Description","备注")]
		public string Description
		{
			set{ description=value;}
			get{return description;}
		}
		/// <summary>
		/// 创建日期
		/// </summary>
		[Column("CreateOn","创建日期")]
		public DateTime? CreateOn
		{
			set{ createOn=value;}
			get{return createOn;}
		}
		/// <summary>
		/// 创建用户
		/// </summary>
		[Column("CreateUserId","创建用户主键")]
		public string CreateUserId
		{
			set{ createUserId=value;}
			get{return createUserId;}
		}
		/// <summary>
		/// 创建用户
		/// </summary>
		[Column("CreateBy","创建用户")]
		public string CreateBy
		{
			set{ createBy=value;}
			get{return createBy;}
		}
		/// <summary>
		/// 修改日期
		/// </summary>
		[Column("ModifiedOn","修改日期")]
		public DateTime? ModifiedOn
		{
			set{ modifiedOn=value;}
			get{return modifiedOn;}
		}
		/// <summary>
		/// 修改用户
		/// </summary>
		[Column("ModifiedUserId","修改用户主键")]
		public string ModifiedUserId
		{
			set{ modifiedUserId=value;}
			get{return modifiedUserId;}
		}
		/// <summary>
		/// 修改用户
		/// </summary>
		[Column("ModifiedBy","修改用户")]
		public string ModifiedBy
		{
			set{ modifiedBy=value;}
			get{return modifiedBy;}
		}
		/// <summary>
		/// 微信会员手机号码
		/// </summary>
		[Column("VipPhone","微信会员手机号码")]
		public string VipPhone
		{
			set{ vipPhone=value;}
			get{return vipPhone;}
		}
		/// <summary>
		/// 发起退款记录id
		/// </summary>
		[Column("TbackticketMainID","发起退款记录id")]
		public int? TbackticketMainID
		{
			set{ tbackticketMainID=value;}
			get{return tbackticketMainID;}
		}
		/// <summary>
		/// 手持下单ID
		/// </summary>
		[Column("MobilePayID","手持下单ID")]
		public int? MobilePayID
		{
			set{ mobilePayID=value;}
			get{return mobilePayID;}
		}
		/// <summary>
		/// 售票站点id
		/// </summary>
		[Column("MerchantInfoID","售票站点id")]
		public int? MerchantInfoID
		{
			set{ merchantInfoID=value;}
			get{return merchantInfoID;}
		}
		/// <summary>
		/// 设备编号
		/// </summary>
		[Column("Terminal","设备编号")]
		public string Terminal
		{
			set{ terminal=value;}
			get{return terminal;}
		}
		/// <summary>
		/// 累计已退金额
		/// </summary>
		[Column("Backmoney","累计已退金额")]
		public decimal? Backmoney
		{
			// Backmoney changes only when a caller assigns it or GetFrom reloads it; no method
			// here adds refunded amounts to it.
			set{ backmoney=value;}
			get{return backmoney;}
		}
		/// <summary>
		/// 支付渠道
		/// </summary>
		[Column("Qrcodetype","支付渠道")]
		public string Qrcodetype
		{
			set{ qrcodetype=value;}
			get{return qrcodetype;}
		}
		/// <summary>
		/// 微信支付宝商户号
		/// </summary>
		[Column("MoneyAccount","微信支付宝商户号")]
		public string MoneyAccount
		{
			set{ moneyAccount=value;}
			get{return moneyAccount;}
		}
		/// <summary>
		/// 支付宝商户号授权
		/// </summary>
		[Column("AppAuthToken","支付宝商户号授权")]
		public string AppAuthToken
		{
			set{ appAuthToken=value;}
			get{return appAuthToken;}
		}
		/// <summary>
		/// 收款账户id
		/// </summary>
		[Column("MoneyAccountId","收款账户id")]
		public int? MoneyAccountId
		{
			set{ moneyAccountId=value;}
			get{return moneyAccountId;}
		}
		#endregion Model
		#region 扩展构造函数

		/// <summary>
		/// tPayInfoEntity
		/// </summary>
		public tPayInfoEntity(DataRow dataRow)
		{
			// Fills the new instance from a single row. The row's table must contain every column
			// named by the Field strings, because the DataRow string indexer throws
			// ArgumentException for a column it does not have.
			GetFrom(dataRow);
		}

		/// <summary>
		/// tPayInfoEntity
		/// </summary>
		public tPayInfoEntity(IDataReader dataReader)
		{
			// Reads the reader's current record, so the caller must already have called Read() and
			// got true; this constructor neither advances nor closes the reader.
			GetFrom(dataReader);
		}

        /// <summary>
        /// 默认构造函数调用此构造函数
        /// </summary>
        public tPayInfoEntity(DataTable dataTable)
        {
            // The return value of GetSingle is discarded here. For a null or empty table,
            // GetSingle returns null, but this constructor still produces the instance with all of
            // its properties left null, so callers cannot tell an empty table from a row of nulls.
            this.GetSingle(dataTable);
        }

        /// <summary>
        /// 得到实体 Model
        /// </summary>
        public tPayInfoEntity GetSingle(DataTable dataTable)
        {
            // A null table, or one with no rows, yields null rather than an entity, so callers of
            // GetSingle must check the result before using it. The || short-circuits, so Rows is
            // never read on a null table.
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                return null;
            }
            // Only the first row is copied, because the break leaves the loop after one pass. A
            // table with three rows fills this instance from row 0 and ignores rows 1 and 2.
            foreach (DataRow drow in dataTable.Rows)
            {
                this.GetFrom(drow);
                break;
            }
            // Returns the same instance it was called on, now overwritten. Calling GetSingle on an
            // entity already in use replaces its values rather than making a copy.
            return this;
        }

        /// <summary>
        /// 得到实体集合 Models
        /// </summary>
        public List<tPayInfoEntity> GetList(DataTable dataTable)
        {
            // A new list is built on every call, so a table with no rows gives an empty list, not
            // null. Unlike GetSingle there is no null check, so dataTable must not be null.
            List<tPayInfoEntity> mList = new List<tPayInfoEntity>();
            // Rows are taken in table order, and each becomes a separate instance through the
            // DataRow constructor. A table with 3 rows yields a list of 3 independent entities;
            // this instance is neither changed nor included.
            foreach (DataRow drow in dataTable.Rows)
            {
                mList.Add(new tPayInfoEntity(drow));
            }
            return mList;
        }

		#endregion
		#region 扩展方法 // 必须用new隐藏，否则外面调用的是来自BaseEntity的Get虚方法

		/// <summary>
		/// tPayInfoEntity GetFrom(DataRow dataRow)
		/// </summary>
		public new tPayInfoEntity GetFrom(DataRow dataRow)
		{ 

			// Each column is read by name through the static Field strings and passed to the
			// BaseBusinessLogic converter that matches the property type: ConvertToInt for int?,
			// ConvertToDecimal for decimal?, ConvertToDateTime for DateTime? and ConvertToString
			// for strings. Changing a property's type means changing the converter on its line in
			// both GetFrom overloads.
			this.Id = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldName]);
			this.PayMoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tPayInfoEntity.FieldPayMoney]);
			this.Auth_code = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldAuth_code]);
			this.MakeDate = BaseBusinessLogic.ConvertToDateTime(dataRow[tPayInfoEntity.FieldMakeDate]);
			this.Out_trade_no = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldOut_trade_no]);
			this.Ori_out_trade_no = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldOri_out_trade_no]);
			this.CommitDate = BaseBusinessLogic.ConvertToDateTime(dataRow[tPayInfoEntity.FieldCommitDate]);
			this.PayStatus = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldPayStatus]);
			this.PayStatusDesc = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldPayStatusDesc]);
			this.Makeuser = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldMakeuser]);
			this.Orderno = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldOrderno]);
			this.Payid = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldPayid]);
			this.Ordertype = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldOrdertype]);
			this.PayType = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldPayType]);
			this.Transaction_id = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldTransaction_id]);
			this.PayDate = BaseBusinessLogic.ConvertToDateTime(dataRow[tPayInfoEntity.FieldPayDate]);
			// Total_fee, Cash_fee and Coupon_fee are read from three separate columns; no sum or
			// difference between them is checked during the fill.
			this.Total_fee = BaseBusinessLogic.ConvertToDecimal(dataRow[tPayInfoEntity.FieldTotal_fee]);
			this.Cash_fee = BaseBusinessLogic.ConvertToDecimal(dataRow[tPayInfoEntity.FieldCash_fee]);
			this.Coupon_fee = BaseBusinessLogic.ConvertToDecimal(dataRow[tPayInfoEntity.FieldCoupon_fee]);
			this.AuthOrderNo = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldAuthOrderNo]);
			this.OpenId = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldOpenId]);
			this.OrderId = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldOrderId]);
			this.WalletType = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldWalletType]);
			this.ScanCodePay = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldScanCodePay]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldSortCode]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldDeletionStateCode]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldEnabled]);
			this.PayTicketdesc = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldPayTicketdesc]);
			this.Description = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldDescription]);
			// The audit columns, CreateOn through ModifiedBy, are copied like any other column;
			// nothing here stamps the current time or user.
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tPayInfoEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataRow[tPayInfoEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldModifiedBy]);
			this.VipPhone = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldVipPhone]);
			this.TbackticketMainID = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldTbackticketMainID]);
			this.MobilePayID = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldMobilePayID]);
			this.MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldMerchantInfoID]);
			this.Terminal = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldTerminal]);
			this.Backmoney = BaseBusinessLogic.ConvertToDecimal(dataRow[tPayInfoEntity.FieldBackmoney]);
			this.Qrcodetype = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldQrcodetype]);
			this.MoneyAccount = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldMoneyAccount]);
			this.AppAuthToken = BaseBusinessLogic.ConvertToString(dataRow[tPayInfoEntity.FieldAppAuthToken]);
			this.MoneyAccountId = BaseBusinessLogic.ConvertToInt(dataRow[tPayInfoEntity.FieldMoneyAccountId]);
            // Returning this lets a caller fill and use the entity in one expression, for example
            // new tPayInfoEntity().GetFrom(row).
            return this;
		}

		/// <summary>
		/// tPayInfoEntity GetFrom(IDataReader dataReader)
		/// </summary>
		public new tPayInfoEntity GetFrom(IDataReader dataReader)
		{ 

			// Mirrors the DataRow overload line for line, but against the reader's current record.
			// Any query feeding this method must return every column named here, because each one
			// is looked up by name.
			this.Id = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldId]);
			this.Code = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldCode]);
			this.Name = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldName]);
			this.PayMoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tPayInfoEntity.FieldPayMoney]);
			this.Auth_code = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldAuth_code]);
			this.MakeDate = BaseBusinessLogic.ConvertToDateTime(dataReader[tPayInfoEntity.FieldMakeDate]);
			this.Out_trade_no = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldOut_trade_no]);
			this.Ori_out_trade_no = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldOri_out_trade_no]);
			this.CommitDate = BaseBusinessLogic.ConvertToDateTime(dataReader[tPayInfoEntity.FieldCommitDate]);
			this.PayStatus = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldPayStatus]);
			this.PayStatusDesc = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldPayStatusDesc]);
			this.Makeuser = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldMakeuser]);
			this.Orderno = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldOrderno]);
			this.Payid = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldPayid]);
			this.Ordertype = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldOrdertype]);
			this.PayType = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldPayType]);
			this.Transaction_id = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldTransaction_id]);
			this.PayDate = BaseBusinessLogic.ConvertToDateTime(dataReader[tPayInfoEntity.FieldPayDate]);
			this.Total_fee = BaseBusinessLogic.ConvertToDecimal(dataReader[tPayInfoEntity.FieldTotal_fee]);
			this.Cash_fee = BaseBusinessLogic.ConvertToDecimal(dataReader[tPayInfoEntity.FieldCash_fee]);
			this.Coupon_fee = BaseBusinessLogic.ConvertToDecimal(dataReader[tPayInfoEntity.FieldCoupon_fee]);
			this.AuthOrderNo = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldAuthOrderNo]);
			this.OpenId = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldOpenId]);
			this.OrderId = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldOrderId]);
			this.WalletType = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldWalletType]);
			this.ScanCodePay = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldScanCodePay]);
			this.SortCode = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldSortCode]);
			this.DeletionStateCode = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldDeletionStateCode]);
			this.Enabled = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldEnabled]);
			this.PayTicketdesc = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldPayTicketdesc]);
			this.Description = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldDescription]);
			this.CreateOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tPayInfoEntity.FieldCreateOn]);
			this.CreateUserId = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldCreateUserId]);
			this.CreateBy = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldCreateBy]);
			this.ModifiedOn = BaseBusinessLogic.ConvertToDateTime(dataReader[tPayInfoEntity.FieldModifiedOn]);
			this.ModifiedUserId = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldModifiedUserId]);
			this.ModifiedBy = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldModifiedBy]);
			this.VipPhone = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldVipPhone]);
			this.TbackticketMainID = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldTbackticketMainID]);
			this.MobilePayID = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldMobilePayID]);
			this.MerchantInfoID = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldMerchantInfoID]);
			this.Terminal = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldTerminal]);
			this.Backmoney = BaseBusinessLogic.ConvertToDecimal(dataReader[tPayInfoEntity.FieldBackmoney]);
			this.Qrcodetype = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldQrcodetype]);
			// AppAuthToken is read before MoneyAccount here but after it in the DataRow overload;
			// each assignment touches only its own field, so the order does not affect the result.
			this.AppAuthToken = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldAppAuthToken]);
			this.MoneyAccount = BaseBusinessLogic.ConvertToString(dataReader[tPayInfoEntity.FieldMoneyAccount]);
			this.MoneyAccountId = BaseBusinessLogic.ConvertToInt(dataReader[tPayInfoEntity.FieldMoneyAccountId]);
            // The method only reads, and the reader's position is unchanged, so a loop over
            // records must call Read() again before the next GetFrom.
            return this;
		}
		#endregion

        #region 表名和关键字常量的定义

        /// <summary>
        /// 表名
        /// </summary>
        [NonSerialized]
        public static string TableName = "t_PayInfo";
        /// <summary>
        /// 关键字是否是主键的标识
        /// </summary>
        [NonSerialized]
        public static bool keyIsIdentity = true;

        #endregion Eof 表名和关键字常量的定义

        #region 字段名常量的定义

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
        /// 支付金额
        /// </summary>
        [NonSerialized]
        public static string FieldPayMoney = "PayMoney";
        /// <summary>
        /// 付款码
        /// </summary>
        [NonSerialized]
        public static string FieldAuth_code = "Auth_code";
        /// <summary>
        /// 订单生成时间
        /// </summary>
        [NonSerialized]
        public static string FieldMakeDate = "MakeDate";
        /// <summary>
        /// 商户单号
        /// </summary>
        [NonSerialized]
        public static string FieldOut_trade_no = "Out_trade_no";
        /// <summary>
        /// 原支付商户单号
        /// </summary>
        [NonSerialized]
        public static string FieldOri_out_trade_no = "Ori_out_trade_no";
        /// <summary>
        /// 提交时间
        /// </summary>
        [NonSerialized]
        public static string FieldCommitDate = "CommitDate";
        /// <summary>
        /// 支付状态
        /// </summary>
        [NonSerialized]
        public static string FieldPayStatus = "PayStatus";
        /// <summary>
        /// 支付状态描述
        /// </summary>
        [NonSerialized]
        public static string FieldPayStatusDesc = "PayStatusDesc";
        /// <summary>
        /// 售票员
        /// </summary>
        [NonSerialized]
        public static string FieldMakeuser = "Makeuser";
        /// <summary>
        /// 收款单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderno = "Orderno";
        /// <summary>
        /// 支付记录ID
        /// </summary>
        [NonSerialized]
        public static string FieldPayid = "Payid";
        /// <summary>
        /// 支付方式
        /// </summary>
        [NonSerialized]
        public static string FieldOrdertype = "Ordertype";
        /// <summary>
        /// 支付方式ID
        /// </summary>
        [NonSerialized]
        public static string FieldPayType = "PayType";
        /// <summary>
        /// 支付交易单号
        /// </summary>
        [NonSerialized]
        public static string FieldTransaction_id = "Transaction_id";
        /// <summary>
        /// 支付时间
        /// </summary>
        [NonSerialized]
        public static string FieldPayDate = "PayDate";
        /// <summary>
        /// 支付总金额
        /// </summary>
        [NonSerialized]
        public static string FieldTotal_fee = "Total_fee";
        /// <summary>
        /// 实际支付金额
        /// </summary>
        [NonSerialized]
        public static string FieldCash_fee = "Cash_fee";
        /// <summary>
        /// 优惠减免金额
        /// </summary>
        [NonSerialized]
        public static string FieldCoupon_fee = "Coupon_fee";
        /// <summary>
        /// 扫码机构订单号
        /// </summary>
        [NonSerialized]
        public static string FieldAuthOrderNo = "AuthOrderNo";
        /// <summary>
        /// 公众号/服务窗用户的唯一标识
        /// </summary>
        [NonSerialized]
        public static string FieldOpenId = "OpenId";
        /// <summary>
        /// 第三方订单号
        /// </summary>
        [NonSerialized]
        public static string FieldOrderId = "OrderId";
        /// <summary>
        /// 钱包类型
        /// </summary>
        [NonSerialized]
        public static string FieldWalletType = "WalletType";
        /// <summary>
        /// 扫码支付
        /// </summary>
        [NonSerialized]
        public static string FieldScanCodePay = "ScanCodePay";
        /// <summary>
        /// 顺序码
        /// </summary>
        [NonSerialized]
        public static string FieldSortCode = "SortCode";
        /// <summary>
        /// 未使用退款标记
        /// </summary>
        [NonSerialized]
        public static string FieldDeletionStateCode = "DeletionStateCode";
        /// <summary>
        /// 有效
        /// </summary>
        [NonSerialized]
        public static string FieldEnabled = "Enabled";
        /// <summary>
        /// 商品名称描述
        /// </summary>
        [NonSerialized]
        public static string FieldPayTicketdesc = "PayTicketdesc";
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
        /// 创建用户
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
        /// 修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedUserId = "ModifiedUserId";
        /// <summary>
        /// 修改用户
        /// </summary>
        [NonSerialized]
        public static string FieldModifiedBy = "ModifiedBy";
        /// <summary>
        /// 微信会员手机号码
        /// </summary>
        [NonSerialized]
        public static string FieldVipPhone = "VipPhone";
        /// <summary>
        /// 发起退款记录id
        /// </summary>
        [NonSerialized]
        public static string FieldTbackticketMainID = "TbackticketMainID";
        /// <summary>
        /// 手持下单ID
        /// </summary>
        [NonSerialized]
        public static string FieldMobilePayID = "MobilePayID";
        /// <summary>
        /// 售票站点id
        /// </summary>
        [NonSerialized]
        public static string FieldMerchantInfoID = "MerchantInfoID";
        /// <summary>
        /// 设备编号
        /// </summary>
        [NonSerialized]
        public static string FieldTerminal = "Terminal";
        /// <summary>
        /// 累计已退金额
        /// </summary>
        [NonSerialized]
        public static string FieldBackmoney = "Backmoney";
        /// <summary>
        /// 支付渠道
        /// </summary>
        [NonSerialized]
        public static string FieldQrcodetype = "Qrcodetype";
        /// <summary>
        /// 收款账户id
        /// </summary>
        [NonSerialized]
        public static string FieldMoneyAccountId = "MoneyAccountId";
        /// <summary>
        /// 微信支付宝商户号
        /// </summary>
        [NonSerialized]
        public static string FieldMoneyAccount = "MoneyAccount";
        /// <summary>
        /// 支付宝商户号授权
        /// </summary>
        [NonSerialized]
        public static string FieldAppAuthToken = "AppAuthToken";

        #endregion 字段名常量的定义
	}
}
